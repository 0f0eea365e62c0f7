/*
 * Server-side test helpers. Message builds a pinned buffer and its MessageMeta from field
 * descriptions, and tests read and write it through the same offsets the executors are given.
 * Blobs keeps blob contents in a list indexed by position. Host turns a method name into an entry
 * point, initializes the matching executor and invokes it on the messages' pointers.
 */
using System.Runtime.InteropServices;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Execution.Function;
using FbNetExternalEngineManaged.Execution.Procedure;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Tests;

/// <summary>
/// A message laid out as the server lays it out: per field a value, then a 2-byte null flag.
/// </summary>
internal sealed unsafe class Message
{
    public const int Varying = 448, Double = 480, Long = 496, Short = 500, Timestamp = 510, Blob = 520, Boolean = 32764;

    public MessageMeta Meta { get; }
    public byte[] Buffer { get; }
    public void* Pointer => (void*)Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, 0);

    public Message(params (int Type, int Length, int Scale)[] fields)
    {
        Meta = new MessageMeta(fields.Length);
        var offset = 0;
        for (var i = 0; i < fields.Length; i++)
        {
            var (type, length, scale) = fields[i];
            // A Varying field reserves two extra bytes for its length prefix.
            var size = type == Varying ? length + 2 : length;
            Meta.Set(i, offset, offset + size, type, 0, length, scale);
            // Fields are packed with no padding; two Long fields sit at value 0 / flag 4 and value
            // 6 / flag 10, for an offset of 12 in all.
            offset += size + 2;
        }
        // The size is one byte past the last flag, so even a message with no fields gets a
        // one-byte buffer.
        Buffer = GC.AllocateArray<byte>(offset + 1, pinned: true);
    }

    public static Message Ints(int count) => new(Enumerable.Repeat((Long, 4, 0), count).ToArray());

    public Span<byte> Value(int index) => Buffer.AsSpan(Meta[index].ValueOffset);

    public bool IsNull(int index) => BitConverter.ToInt16(Buffer, Meta[index].NullOffset) != 0;

    public void SetNull(int index, bool isNull) => BitConverter.TryWriteBytes(Buffer.AsSpan(Meta[index].NullOffset), (short)(isNull ? 1 : 0));

    public void Set<T>(int index, T value) where T : struct
    {
        MemoryMarshal.Write(Value(index), in value);
        // Writing a value also clears its flag, so Set alone makes a field non-null.
        SetNull(index, false);
    }

    /// <summary>
    /// A null field reads as null without looking at its value bytes.
    /// </summary>
    public T? Get<T>(int index) where T : struct => IsNull(index) ? null : MemoryMarshal.Read<T>(Value(index));
}

/// <summary>
/// Keeps blobs in memory; the value slot of a blob field holds the blob's number.
/// </summary>
internal sealed unsafe class Blobs : IBlobHandler
{
    public List<byte[]> Stored { get; } = new();

    /// <summary>
    /// The long in the value slot is the index into Stored.
    /// </summary>
    public IReadOnlyList<byte> ReadBlob(void* valueLocation) => Stored[(int)*(long*)valueLocation];

    public void WriteBlob(void* valueLocation, IReadOnlyList<byte> data)
    {
        *(long*)valueLocation = Stored.Count;
        // The index is taken before adding, so each written blob gets the next free position.
        Stored.Add(data.ToArray());
    }
}

/// <summary>
/// Does the server plug-in's part: initializes an executor for an entry point and invokes it.
/// </summary>
internal static unsafe class Host
{
    public static string EntryPoint(Type type, string method) => $"{type.Assembly.GetName().Name}!{type.FullName}.{method}";

    public static void Function(string method, Message input, Message output, IBlobHandler? blobs = null)
    {
        FunctionExecutor.Instance.Initialize(EntryPoint(typeof(Functions), method), input.Meta, output.Meta)
            .Invoke(input.Pointer, output.Pointer, blobs!, null!);
    }

    public static ProcedureResult? Procedure(string method, Message input, Message output)
    {
        return ProcedureExecutor.Instance.Initialize(EntryPoint(typeof(Procedures), method), input.Meta, output.Meta)
            .Invoke(input.Pointer, output.Pointer, null!, null!);
    }
}
