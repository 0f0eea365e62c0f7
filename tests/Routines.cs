/*
 * Routines the tests bind to by name. Most use nullable types, so a null input passes through the
 * lifted operators. Query, Plain and Fail cover a context parameter, a non-nullable parameter and
 * a throwing body.
 */
using System.Globalization;
using FbNetExternalEngineIntegration.ExecutionContext;

namespace FbNetExternalEngineManaged.Tests;

/// <summary>
/// The user's routines, as a database user writes them; this assembly is their module.
/// </summary>
public static class Functions
{
    public static int? Increment(int? i) => i + 1;

    /// <summary>
    /// Concatenation treats null as empty, so a null input gives "!", not null.
    /// </summary>
    public static string? Exclaim(string? s) => s + "!";

    public static byte[]? Reverse(byte[]? data) => data?.Reverse().ToArray();

    public static decimal? AddCent(decimal? d) => d + 0.01m;

    public static DateTime? ParseTimestamp(string? s) => s == null ? null : DateTime.Parse(s, CultureInfo.InvariantCulture);

    public static string? FormatTimestamp(DateTime? d) => d?.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

    public static bool? Not(bool? b) => !b;

    public static double? Half(double? d) => d / 2;

    public static int? Query(int? i, IExecutionContext context)
    {
        context.Execute("select 1 from rdb$database");
        return i;
    }

    public static int? Plain(int i) => i;

    public static int? Fail(int? i) => throw new InvalidOperationException($"Failed on {i}.");
}

public static class Procedures
{
    public static IEnumerator<(int?, int?)> Count(int? n)
    {
        // With n null the lifted comparison is false, so no rows are produced.
        for (int? i = 1; i <= n; i++)
            yield return (i, i * 10);
    }

    public static void Nothing(int? n)
    {
    }

    public static IEnumerator<(int?, int?, int?, int?, int?, int?, int?, int?, int?)> Wide()
    {
        yield return (1, 2, 3, 4, 5, 6, 7, 8, 9);
    }
}
