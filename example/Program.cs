// Plays the database server's part for the function and the procedure in Routines.cs: lays out
// their messages, calls the engine's executors and prints what they write back.
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Execution.Function;
using FbNetExternalEngineManaged.Execution.Procedure;

const int SqlLong = 496;

var inputs = new List<int?>();
foreach (var arg in args)
{
    if (arg == "null")
        inputs.Add(null);
    else if (int.TryParse(arg, out var value))
        inputs.Add(value);
    else
    {
        Console.Error.WriteLine($"'{arg}' is not an integer or null.");
        return 1;
    }
}

MessageMeta oneInt = Meta(1);
MessageMeta twoInts = Meta(2);
var function = FunctionExecutor.Instance.Initialize("Example!Example.Functions.IncrementInteger", oneInt, oneInt);
var procedure = ProcedureExecutor.Instance.Initialize("Example!Example.Procedures.IncrementInteger", oneInt, twoInts);

unsafe
{
    byte* inMsg = stackalloc byte[8];
    byte* outMsg = stackalloc byte[16];
    foreach (var input in inputs)
    {
        Write(inMsg, oneInt, 0, input);

        function.Invoke(inMsg, outMsg, null!, null!);
        Console.WriteLine($"increment_integer({Show(input)}) = {Show(Read(outMsg, oneInt, 0))}");

        var rows = procedure.Invoke(inMsg, outMsg, null!, null!);
        while (rows != null && rows.SetNext())
            Console.WriteLine($"increment_integer({Show(input)}) -> {Show(Read(outMsg, twoInts, 0))}, {Show(Read(outMsg, twoInts, 1))}");
    }
}

return 0;

// Each int field is a 4-byte integer followed by a 2-byte null flag, 8 bytes apart.
static MessageMeta Meta(int count)
{
    var meta = new MessageMeta(count);
    for (var i = 0; i < count; i++)
        meta.Set(i, i * 8, i * 8 + 4, SqlLong, 0, 4, 0);
    return meta;
}

static unsafe void Write(byte* msg, MessageMeta meta, int index, int? value)
{
    *(int*)(msg + meta[index].ValueOffset) = value ?? 0;
    *(short*)(msg + meta[index].NullOffset) = (short)(value == null ? 1 : 0);
}

static unsafe int? Read(byte* msg, MessageMeta meta, int index) =>
    *(short*)(msg + meta[index].NullOffset) != 0 ? null : *(int*)(msg + meta[index].ValueOffset);

static string Show(int? value) => value?.ToString() ?? "null";
