/*
 * Maps the CLR types allowed for method arguments to ArgumentType codes and to default SQL type
 * text. All three methods accept the same eleven types: string, byte[] and the nullable forms of
 * the value types, so plain int or bool are not accepted. The two mapping methods throw
 * NotSupportedException for anything else.
 */
using System;

namespace FbNetExternalEngineManaged.Argument;

internal static class ArgumentTypeExtensions
{
    /// <summary>
    /// Compares the exact Type, so typeof(int) throws while typeof(int?) gives Int.
    /// </summary>
    public static ArgumentType ToArgumentType(this Type type)
    {
        return
            type == typeof(int?) ? ArgumentType.Int :
            type == typeof(string) ? ArgumentType.String :
            type == typeof(short?) ? ArgumentType.Short :
            type == typeof(long?) ? ArgumentType.Long :
            type == typeof(DateTime?) ? ArgumentType.DateTime :
            type == typeof(TimeSpan?) ? ArgumentType.TimeSpan :
            type == typeof(bool?) ? ArgumentType.Bool :
            type == typeof(float?) ? ArgumentType.Float :
            type == typeof(double?) ? ArgumentType.Double :
            type == typeof(decimal?) ? ArgumentType.Decimal :
            type == typeof(byte[]) ? ArgumentType.Binary :
            throw new NotSupportedException($"Type '{type}' is not supported.");
    }

    /// <summary>
    /// Builds SQL type text with fixed sizes chosen here: strings become varchar(100) and decimals
    /// become decimal(18,4).
    /// </summary>
    public static string ToDefaultSqlType(this Type type)
    {
        return
            type == typeof(int?) ? "integer" :
            type == typeof(string) ? "varchar(100)" :
            type == typeof(short?) ? "smallint" :
            type == typeof(long?) ? "bigint" :
            type == typeof(DateTime?) ? "timestamp" :
            type == typeof(bool?) ? "boolean" :
            type == typeof(TimeSpan?) ? "time" :
            type == typeof(float?) ? "float" :
            type == typeof(double?) ? "double precision" :
            type == typeof(decimal?) ? "decimal(18,4)" :
            type == typeof(byte[]) ? "blob sub_type binary" :
            throw new NotSupportedException($"Type '{type}' is not supported.");
    }

    /// <summary>
    /// True exactly for the types both mappings accept, so a type that passes this check makes
    /// neither of them throw.
    /// </summary>
    public static bool IsValidForArgument(this Type type) => type == typeof(int?) ||
                                                             type == typeof(string) ||
                                                             type == typeof(short?) ||
                                                             type == typeof(long?) ||
                                                             type == typeof(DateTime?) ||
                                                             type == typeof(bool?) ||
                                                             type == typeof(TimeSpan?) ||
                                                             type == typeof(float?) ||
                                                             type == typeof(double?) ||
                                                             type == typeof(decimal?) ||
                                                             type == typeof(byte[]);
}
