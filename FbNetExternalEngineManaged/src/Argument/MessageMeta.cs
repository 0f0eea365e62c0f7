/*
 * Holds the per-slot layout of an engine message in the form Arguments reads it: data and
 * null-flag offsets, engine type code, subtype, length and scale. It is constructed with the slot
 * count, and each slot is then filled by index with Set.
 */
using FirebirdSql.Data.Common;

namespace FbNetExternalEngineManaged.Argument;

public sealed class MessageMeta
{
    private readonly Value[] _items;

    /// <summary>
    /// Returns by reference so callers read the struct in place without copying it.
    /// </summary>
    public ref Value this[int index] => ref _items[index];
    public int Count => _items.Length;

    public MessageMeta(int count)
    {
        _items = new Value[count];
    }

    public void Set(int index, int valueOffset, int nullOffset, int type, int subType, int length, int scale)
    {
        _items[index] = new Value(valueOffset, nullOffset, type, subType, length, scale);
    }

    public readonly struct Value
    {
        /// <summary>
        /// Engine type code for blobs; IsBlob checks only Type and ignores SubType.
        /// </summary>
        private const int SQL_BLOB = 520;
        
        public readonly int ValueOffset;
        public readonly int NullOffset;
        public readonly int Type;
        public readonly int SubType;
        public readonly int Length;
        public readonly int Scale;

        public bool IsBlob => Type == SQL_BLOB;

        public Value(int valueOffset, int nullOffset, int type, int subType, int length, int scale)
        {
            ValueOffset = valueOffset;
            NullOffset = nullOffset;
            Type = type;
            SubType = subType;
            Length = length;
            Scale = scale;
        }
    }

}
