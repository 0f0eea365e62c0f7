/*
 * Reads and writes typed values in a raw engine message buffer, using the per-slot offsets,
 * lengths and scales from a MessageMeta. An instance is built once per MessageMeta and is pointed
 * at each new buffer with Use before GetValue or SetValue runs; blob-backed slots also need the
 * IBlobHandler passed there. Each slot has a short null flag at NullOffset and its data at
 * ValueOffset. All access is unaligned, so offsets need no alignment. Strings are UTF-8, stored
 * either inline with a two-byte length prefix or in a blob, as the slot's IsBlob decides.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using FirebirdSql.Data.Common;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Argument;

public sealed class Arguments
{
    /// <summary>
    /// Any nonzero flag reads as null, but writes always store exactly 1 or 0.
    /// </summary>
    private const short NullTrue = 1;
    private const short NullFalse = 0;

    private readonly MessageMeta _messageMeta;

    /// <summary>
    /// Points at the current message buffer, which Use sets and this class does not own; it must
    /// stay valid while values are read or written.
    /// </summary>
    private unsafe void* _msg;
    /// <summary>
    /// Left null by callers with no blob slots; ReadBinary and WriteBinary use it with the
    /// null-forgiving operator.
    /// </summary>
    private IBlobHandler? _blobHandler;


    public Arguments(MessageMeta messageMeta)
    {
        _messageMeta = messageMeta;
    }

    /// <summary>
    /// Stores both pointers without copying anything, so the next GetValue or SetValue acts
    /// directly on this buffer.
    /// </summary>
    public unsafe void Use(void* msg, IBlobHandler? blobHandler)
    {
        _msg = msg;
        _blobHandler = blobHandler;
    }

    /// <summary>
    /// Returns null when the slot's null flag is set. Otherwise it returns the value boxed as the
    /// CLR type that type selects, read with the layout that type implies at ValueOffset.
    /// </summary>
    public object GetValue(int index, ArgumentType type)
    {
        ref MessageMeta.Value meta = ref _messageMeta[index];

        if (ReadIsNull(in meta))
            return null;

        return type switch
        {
            ArgumentType.Int        => ReadInt32(in meta),
            ArgumentType.String     => meta.IsBlob ? ReadStringBlob(in meta) : ReadString(in meta),
            ArgumentType.Short      => ReadInt16(in meta),
            ArgumentType.Long       => ReadInt64(in meta),
            ArgumentType.DateTime   => ReadDateTime(in meta),
            ArgumentType.TimeSpan   => ReadTimeSpan(in meta),
            ArgumentType.Bool       => ReadBoolean(in meta),
            ArgumentType.Float      => ReadSingle(in meta),
            ArgumentType.Double     => ReadDouble(in meta),
            ArgumentType.Decimal    => ReadDecimal(in meta),
            ArgumentType.Binary     => ReadBinary(in meta),
            _                       => throw new ArgumentOutOfRangeException()
        };
    }

    /// <summary>
    /// Writes the null flag first and the data only for non-null values, so a null leaves the old
    /// data bytes in place. The casts unbox, so value must be boxed as exactly the matching CLR
    /// type (an int for Int, not a long), or an InvalidCastException follows.
    /// </summary>
    public void SetValue(int index, ArgumentType type, object value)
    {
        ref MessageMeta.Value meta = ref _messageMeta[index];

        bool isNull = value == null;
        WriteIsNull(in meta, isNull);
        if (isNull)
            return;

        switch (type)
        {
            case ArgumentType.Int:
                WriteInt32(in meta, (int)value);
                break;
            case ArgumentType.String:
                if (meta.IsBlob)
                    WriteStringBlob(in meta, (string)value);
                else
                    WriteString(in meta, (string)value);
                break;
            case ArgumentType.Short:
                WriteInt16(in meta, (short)value);
                break;
            case ArgumentType.Long:
                WriteInt64(in meta, (long)value);
                break;
            case ArgumentType.DateTime:
                WriteDateTime(in meta, (DateTime)value);
                break;
            case ArgumentType.TimeSpan:
                WriteTimeSpan(in meta, (TimeSpan)value);
                break;
            case ArgumentType.Bool:
                WriteBoolean(in meta, (bool)value);
                break;
            case ArgumentType.Float:
                WriteSingle(in meta, (float)value);
                break;
            case ArgumentType.Double:
                WriteDouble(in meta, (double)value);
                break;
            case ArgumentType.Decimal:
                WriteDecimal(in meta, (decimal)value);
                break;
            case ArgumentType.Binary:
                WriteBinary(in meta, (byte[])value);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private unsafe bool ReadIsNull(in MessageMeta.Value meta) => Read<short>(_msg, meta.NullOffset) != NullFalse;

    private unsafe void WriteIsNull(in MessageMeta.Value meta, bool value) => Write(_msg, meta.NullOffset, value ? NullTrue : NullFalse);

    private unsafe int ReadInt32(in MessageMeta.Value meta) => Read<int>(_msg, meta.ValueOffset);

    private unsafe void WriteInt32(in MessageMeta.Value meta, int value) => Write(_msg, meta.ValueOffset, value);

    private unsafe short ReadInt16(in MessageMeta.Value meta) => Read<short>(_msg, meta.ValueOffset);

    private unsafe void WriteInt16(in MessageMeta.Value meta, short value) => Write(_msg, meta.ValueOffset, value);

    private unsafe long ReadInt64(in MessageMeta.Value meta) => Read<long>(_msg, meta.ValueOffset);

    private unsafe void WriteInt64(in MessageMeta.Value meta, long value) => Write(_msg, meta.ValueOffset, value);

    /// <summary>
    /// Inline layout is a 2-byte byte count at ValueOffset followed by that many UTF-8 bytes; a
    /// count of 5 followed by the bytes of hello yields hello.
    /// </summary>
    private unsafe string ReadString(in MessageMeta.Value meta)
    {
        void* input = Unsafe.Add<byte>(_msg, meta.ValueOffset);
        var length = Read<short>(input, 0);
        var data   = new ReadOnlySpan<byte>(Unsafe.Add<byte>(input, 2), length);
        return Encoding.UTF8.GetString(data);
    }

    /// <summary>
    /// Checks the character count, encodes straight into the meta.Length bytes after the prefix,
    /// and then stores the byte count GetBytes returns as the prefix. GetBytes throws if the
    /// encoded form is larger than that span.
    /// </summary>
    private unsafe void WriteString(in MessageMeta.Value meta, string value)
    {
        EnsureStringLengthFits(value, meta.Length);

        void* output = Unsafe.Add<byte>(_msg, meta.ValueOffset);

        var data = new Span<byte>(Unsafe.Add<byte>(output, 2), meta.Length);
        var length = (short)Encoding.UTF8.GetBytes(value, data);
        Write(output, 0, length);
    }

    /// <summary>
    /// Timestamp layout is a 4-byte encoded date followed by a 4-byte encoded time of day; each is
    /// decoded separately and the two are added.
    /// </summary>
    private unsafe DateTime ReadDateTime(in MessageMeta.Value meta)
    {
        int date = Read<int>(_msg, meta.ValueOffset);
        TimeSpan time = ReadTimeSpan(_msg, meta.ValueOffset + 4);

        return TypeDecoder.DecodeDate(date) + time;
    }

    private unsafe void WriteDateTime(in MessageMeta.Value meta, DateTime value)
    {
        int date = TypeEncoder.EncodeDate(value.Date);
        TimeSpan time = value.TimeOfDay;

        Write(_msg, meta.ValueOffset, date);
        WriteTimeSpan(_msg, meta.ValueOffset + 4, time);
    }

    private unsafe TimeSpan ReadTimeSpan(in MessageMeta.Value meta) => ReadTimeSpan(_msg, meta.ValueOffset);

    /// <summary>
    /// Takes a raw pointer and offset so the timestamp code can reuse it at ValueOffset + 4.
    /// </summary>
    private static unsafe TimeSpan ReadTimeSpan(in void* source, int offset)
    {
        int value = Read<int>(source, offset);
        return TypeDecoder.DecodeTime(value);
    }

    private unsafe void WriteTimeSpan(in MessageMeta.Value meta, TimeSpan value) => WriteTimeSpan(_msg, meta.ValueOffset, value);

    private static unsafe void WriteTimeSpan(in void* destination, int offset, TimeSpan value)
    {
        int encoded = TypeEncoder.EncodeTime(value);
        Write(destination, offset, encoded);
    }

    /// <summary>
    /// One byte: any nonzero byte reads as true, and true is written as 1.
    /// </summary>
    private unsafe bool ReadBoolean(in MessageMeta.Value meta)
    {
        byte value = Read<byte>(_msg, meta.ValueOffset);
        return Convert.ToBoolean(value);
    }

    private unsafe void WriteBoolean(in MessageMeta.Value meta, bool value)
    {
        byte v = Convert.ToByte(value);
        Write(_msg, meta.ValueOffset, v);
    }

    private unsafe float ReadSingle(in MessageMeta.Value meta) => Read<float>(_msg, meta.ValueOffset);

    private unsafe void WriteSingle(in MessageMeta.Value meta, float value) => Write(_msg, meta.ValueOffset, value);

    private unsafe double ReadDouble(in MessageMeta.Value meta) => Read<double>(_msg, meta.ValueOffset);

    private unsafe void WriteDouble(in MessageMeta.Value meta, double value) => Write(_msg, meta.ValueOffset, value);

    /// <summary>
    /// The stored integer is 2, 4 or 8 bytes, chosen by meta.Length, and is divided by 10 raised to
    /// minus Scale. With Scale -2 the divisor is 100, so a stored 12345 reads as 123.45.
    /// </summary>
    private decimal ReadDecimal(in MessageMeta.Value meta)
    {
        decimal scalar = (decimal)Math.Pow(10, -meta.Scale);

        return meta.Length switch
        {
            2 => ReadInt16(in meta) / scalar,
            4 => ReadInt32(in meta) / scalar,
            8 => ReadInt64(in meta) / scalar,
            _ => throw new ArgumentException($"Unknown size '{meta.Length}' for decimal value."),
        };
    }

    /// <summary>
    /// Multiplies by the same factor and range-checks before the integer cast, which truncates any
    /// leftover fraction. With Scale -2, 1.239 becomes 123.9 and is stored as 123.
    /// </summary>
    private void WriteDecimal(in MessageMeta.Value meta, decimal value)
    {
        decimal scalar = (decimal)Math.Pow(10, -meta.Scale);
        decimal unscaled = value * scalar;

        switch (meta.Length)
        {
            case 2:
                CheckDecimalRange(unscaled, short.MinValue, short.MaxValue);
                WriteInt16(in meta, (short)unscaled);
                break;
            case 4:
                CheckDecimalRange(unscaled, int.MinValue, int.MaxValue);
                WriteInt32(in meta, (int)unscaled);
                break;
            case 8:
                CheckDecimalRange(unscaled, long.MinValue, long.MaxValue);
                WriteInt64(in meta, (long)unscaled);
                break;
            default:
                throw new ArgumentException($"Unknown size '{meta.Length}' for decimal value.");
        }
    }

    /// <summary>
    /// Passes the slot's location to the handler and copies the returned bytes into a new array.
    /// </summary>
    private unsafe byte[] ReadBinary(in MessageMeta.Value meta)
    {
        return _blobHandler!.ReadBlob(Unsafe.Add<byte>(_msg, meta.ValueOffset)).ToArray();
    }

    private unsafe void WriteBinary(in MessageMeta.Value meta, byte[] value)
    {
        _blobHandler!.WriteBlob(Unsafe.Add<byte>(_msg, meta.ValueOffset), value);
    }

    /// <summary>
    /// Blob-backed strings are plain UTF-8 blob contents with no length prefix.
    /// </summary>
    private string ReadStringBlob(in MessageMeta.Value meta)
    {
        byte[] data = ReadBinary(in meta);

        return Encoding.UTF8.GetString(data);
    }

    private void WriteStringBlob(in MessageMeta.Value meta, string value)
    {
        byte[] data = Encoding.UTF8.GetBytes(value);
        WriteBinary(in meta, data);
    }

    /// <summary>
    /// Unaligned access lets an offset land on any byte; T is read in the machine's native byte
    /// order.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static unsafe T Read<T>(in void* source, int offset)
        where T: struct
    {
        return Unsafe.ReadUnaligned<T>(Unsafe.Add<byte>(source, offset));
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static unsafe void Write<T>(in void* destination, int offset, T value)
        where T: struct
    {
        Unsafe.WriteUnaligned<T>(Unsafe.Add<byte>(destination, offset), value);
    }

    /// <summary>
    /// Allows at most length / 4 characters. With a 400-byte slot, any string over 100 characters
    /// is rejected even if its UTF-8 form would fit.
    /// </summary>
    internal static void EnsureStringLengthFits(string value, int length)
    {
        int maxChars = length / 4;
        if (value.Length > maxChars)
            throw new ArgumentException($"Supplied string is longer than parameter's length {length}.");
    }

    /// <summary>
    /// Bounds are inclusive. It runs before the narrowing casts, so an out-of-range value raises
    /// ArgumentException rather than the cast's OverflowException.
    /// </summary>
    internal static void CheckDecimalRange(decimal value, decimal low, decimal high)
    {
        if (value < low || value > high)
            throw new ArgumentException("The decimal value will not fit database type.");
    }
}
