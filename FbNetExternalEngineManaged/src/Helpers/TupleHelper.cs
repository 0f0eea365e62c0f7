/*
 * Reflects over tuple types whose elements may continue in a nested rest tuple, flattening them
 * into one ordered list.
 */
using System.Runtime.CompilerServices;

namespace FbNetExternalEngineManaged.Helpers;

internal static class TupleHelper
{
    /// <summary>
    /// A tuple type carries at most seven elements directly; an eighth generic argument holds the
    /// rest as another tuple.
    /// </summary>
    private const int SingleTupleMaxSize = 7;

    public static bool IsTuple(Type type) => type.IsGenericType && typeof(ITuple).IsAssignableFrom(type);

    public static int GetSize(Type tuple) => GetTupleTypes(tuple).Length;

    /// <summary>
    /// The index counts past the seventh element through the nested rest, as GetTupleTypes does.
    /// </summary>
    public static (Type, object?) GetItemValue(int index, object tuple)
    {
        return (GetTupleTypes(tuple.GetType())[index], ((ITuple)tuple)[index]);
    }

    public static Type[] GetTupleTypes(Type tuple)
    {
        return GetTupleTypesImpl(tuple).ToArray();
    }

    private static IEnumerable<Type> GetTupleTypesImpl(Type tuple)
    {
        var types = tuple.GetGenericArguments();

        // A nine-element value tuple has eight generic arguments, the last being a two-element
        // tuple, so the result is 7 + 2 = 9 types.
        if (types.Length > SingleTupleMaxSize)
        {
            var extraTypes = GetTupleTypes(types[SingleTupleMaxSize]);
            return types.Take(SingleTupleMaxSize).Concat(extraTypes);
        }

        return types;
    }
}
