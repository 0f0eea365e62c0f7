/*
 * Turns a command string into typed rows. Each generic Execute overload with N type parameters
 * maps its types to argument-type descriptors, pulls rows from ExecuteImpl, and reads column i of
 * each row as the i-th type, yielding one N-element tuple per row. The command-only overload pulls
 * every row and discards it. Every overload goes through ExecuteImpl, which first rejects a call
 * while _executing is set and otherwise throws NotSupportedException, so as written no row is ever
 * produced. The generic overloads are iterators, so that exception surfaces on the first MoveNext,
 * not at the call.
 */
using FbNetExternalEngineIntegration.ExecutionContext;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Integration;

/// <summary>
/// Implements IExecutionContext with a statement executor and one busy flag; every public entry
/// point shares the same ExecuteImpl path, so a rule added there applies to all 33 overloads at
/// once.
/// </summary>
internal class ExecutionContext : IExecutionContext
{
    /// <summary>
    /// Set once by the constructor and readonly, so the executor cannot be swapped between or
    /// during executions of this context.
    /// </summary>
    private readonly IStatementExecutor _statementExecutor;
    /// <summary>
    /// Busy flag read by ExecuteImpl; while it is true, any new Execute call fails with
    /// InvalidOperationException before any other work is done.
    /// </summary>
    private bool _executing;

    /// <summary>
    /// Stores the executor exactly as given, with no null check, and leaves the context idle.
    /// </summary>
    public ExecutionContext(IStatementExecutor statementExecutor)
    {
        _statementExecutor = statementExecutor;

        // Matches the default value of a bool field, but states that a new context starts with no
        // execution in progress, so its first ExecuteImpl call passes the concurrency guard.
        _executing = false;
    }

    /// <summary>
    /// Not an iterator, because it has no yield, so ExecuteImpl runs as soon as this method is
    /// called and any exception it throws reaches the caller directly.
    /// </summary>
    public void Execute(string command)
    {
        // The empty body is intended: the loop only forces the sequence to be fully enumerated, so
        // every row is fetched and dropped, and an error raised while producing any row still
        // surfaces from this call.
        foreach (var _ in ExecuteImpl(command))
        {

        }
    }
    /// <summary>
    /// One-column overload; it builds ValueTuple&lt;T1&gt; by name because C# has no literal syntax
    /// for a one-element tuple, unlike the (a, b, ...) form used by the wider overloads.
    /// </summary>
    public IEnumerable<ValueTuple<T1>> Execute<T1>(string command)
    {
        // Runs only when enumeration starts, because the method is an iterator; the descriptors
        // are computed once and reused for every row, and any exception from ToArgumentType
        // appears on the first MoveNext.
        var types = new[] { typeof(T1).ToArgumentType() };

        // Each enumeration of the returned sequence reruns this body, so enumerating the result
        // twice calls ExecuteImpl twice and executes the command twice.
        foreach (var item in ExecuteImpl(command))
        {
            // Column 0 is read with the descriptor for T1 and then cast; the cast is checked at
            // run time, so a value whose runtime type is not T1 throws InvalidCastException for
            // that row.
            yield return new ValueTuple<T1>(
                (T1)item.GetValue(0, types[0])
            );
        }
    }

    /// <summary>
    /// Contains no yield, so it is an ordinary method: its checks run the moment it is called,
    /// which for the generic overloads means the first MoveNext of their own iterator.
    /// </summary>
    private IEnumerable<Arguments> ExecuteImpl(string statement)
    {
        // The guard comes first, so a call made while an execution is in progress reports
        // InvalidOperationException rather than the NotSupportedException below.
        if (_executing)
            throw new InvalidOperationException("Concurrent executions are not supported.");

        // Reached whenever the context is idle; because it throws before returning a sequence, no
        // caller loop ever receives a row and the busy flag is left unchanged.
        throw new NotSupportedException("This feature is not supported for your version.");
    }

    /// <summary>
    /// Two-column overload; the order of type arguments must match column order, so Execute&lt;int,
    /// string&gt; reads column 0 as int and column 1 as string.
    /// </summary>
    public IEnumerable<(T1, T2)> Execute<T1, T2>(string command)
    {
        // Builds a two-entry descriptor array; for a result of 100 rows, ToArgumentType is called
        // twice in total, not 200 times, since the array is shared across rows.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType() };

        // Pulls rows lazily one at a time; if the caller stops early, for example with First(), no
        // later row is read.
        foreach (var item in ExecuteImpl(command))
        {
            // Index i is paired with types[i], so the tuple's Item1 comes from column 0 and Item2
            // from column 1.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1])
            );
        }
    }
    /// <summary>
    /// Three-column overload with the same flow: descriptors first, then one tuple per row.
    /// </summary>
    public IEnumerable<(T1, T2, T3)> Execute<T1, T2, T3>(string command)
    {
        // types.Length is 3 here, and in every overload it equals the number of type parameters,
        // which keeps every index used below within bounds.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType() };

        // Each row object is consumed within one iteration; the tuple copies out the cast values,
        // so a yielded tuple does not depend on later rows.
        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 2; a failed cast on any column throws, and that row's tuple is
            // never yielded.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2])
            );
        }
    }
    /// <summary>
    /// Four-column overload; it differs from the three-column one only by T4 and the extra
    /// GetValue(3, types[3]).
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4)> Execute<T1, T2, T3, T4>(string command)
    {
        // The descriptor for T4 sits at index 3; the generic parameter number is always one more
        // than its array index.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Arguments are evaluated left to right, so columns are read in order 0, 1, 2, 3, and
            // an error in column 2 means column 3 is never read for that row.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3])
            );
        }
    }
    /// <summary>
    /// Five-column overload; the result is a ValueTuple with five type arguments, still held in a
    /// single level with no nesting.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5)> Execute<T1, T2, T3, T4, T5>(string command)
    {
        // Five descriptors, computed once per enumeration rather than once per call, because the
        // iterator body runs lazily.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Column 4 feeds Item5 through types[4]; swapping two type arguments would read each
            // column with the other's descriptor.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4])
            );
        }
    }
    /// <summary>
    /// Six-column overload; every overload returns IEnumerable, so nothing executes until the
    /// caller starts iterating.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6)> Execute<T1, T2, T3, T4, T5, T6>(string command)
    {
        // Six descriptors, indices 0 to 5, one for each of T1 to T6.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Builds the six-element tuple from columns 0 to 5; the last value read is GetValue(5,
            // types[5]).
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5])
            );
        }
    }
    /// <summary>
    /// Seven-column overload, the widest tuple that fits in a single ValueTuple without a nested
    /// remainder.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7)> Execute<T1, T2, T3, T4, T5, T6, T7>(string command)
    {
        // Seven descriptors, indices 0 to 6.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Fills Item1 to Item7 directly; this is the last overload whose tuple has no Rest
            // field.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6])
            );
        }
    }
    /// <summary>
    /// Eight-column overload; in C# an eight-element tuple is ValueTuple&lt;T1, ..., T7,
    /// ValueTuple&lt;T8&gt;&gt;, so T8 lives in the nested Rest value, while Item8 still reads it
    /// directly.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8)> Execute<T1, T2, T3, T4, T5, T6, T7, T8>(string command)
    {
        // Eight descriptors; index 7 belongs to T8, the first value that ends up in the nested
        // remainder.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType() };

        // Same lazy row loop; a second enumeration executes the command again rather than
        // replaying earlier rows.
        foreach (var item in ExecuteImpl(command))
        {
            // GetValue(7, types[7]) supplies the value stored in Rest.Item1, which is also visible
            // as Item8.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7])
            );
        }
    }
    /// <summary>
    /// Nine-column overload; T8 and T9 together form the nested ValueTuple&lt;T8, T9&gt; in Rest.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9>(string command)
    {
        // Nine descriptors, indices 0 to 8.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 8 in order; columns 7 and 8 land in the nested remainder.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8])
            );
        }
    }
    /// <summary>
    /// Ten-column overload; the nested Rest holds T8 to T10.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(string command)
    {
        // Ten descriptors, indices 0 to 9; the i-th type parameter Ti uses types[i - 1].
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // The last value read, GetValue(9, types[9]), becomes Item10, which is Rest.Item3.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9])
            );
        }
    }
    /// <summary>
    /// Eleven-column overload; the tuple is one outer level of seven plus a Rest of four (T8 to
    /// T11).
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(string command)
    {
        // Eleven descriptors, indices 0 to 10.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType() };

        // Each row is converted in full before the next is requested, so partial rows are never
        // yielded.
        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 10, with the last one through types[10].
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10])
            );
        }
    }
    /// <summary>
    /// Twelve-column overload; the Rest part holds five values, T8 to T12.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(string command)
    {
        // Twelve descriptors, indices 0 to 11.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // GetValue(11, types[11]) supplies Item12; every index stays one less than its type
            // parameter number.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11])
            );
        }
    }
    /// <summary>
    /// Thirteen-column overload; six values, T8 to T13, sit in the nested Rest.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>(string command)
    {
        // Thirteen descriptors, indices 0 to 12.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 12 left to right; the first failing cast stops the row.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12])
            );
        }
    }
    /// <summary>
    /// Fourteen-column overload, the widest form with exactly one nested level: seven outer values
    /// and a Rest of seven (T8 to T14).
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>(string command)
    {
        // Fourteen descriptors, indices 0 to 13.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Column 13 becomes Item14, the last field of the single nested Rest.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13])
            );
        }
    }
    /// <summary>
    /// Fifteen-column overload; at 15 elements the tuple nests twice: ValueTuple&lt;T1..T7,
    /// ValueTuple&lt;T8..T14, ValueTuple&lt;T15&gt;&gt;&gt;.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>(string command)
    {
        // Fifteen descriptors; T15 uses index 14 and is the first value in the second nested
        // level.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType() };

        // Same deferred behavior: calling this method alone runs nothing, and iteration starts the
        // type mapping and ExecuteImpl.
        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 14; Item15 is Rest.Rest.Item1 under the two-level nesting.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14])
            );
        }
    }
    /// <summary>
    /// Sixteen-column overload; the second nested level holds T15 and T16.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16>(string command)
    {
        // Sixteen descriptors, indices 0 to 15.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // The last value read, GetValue(15, types[15]), becomes Item16.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15])
            );
        }
    }
    /// <summary>
    /// Seventeen-column overload; the innermost level holds T15 to T17.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17>(string command)
    {
        // Seventeen descriptors, indices 0 to 16.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 16 in order, each cast to its own type parameter.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16])
            );
        }
    }
    /// <summary>
    /// Eighteen-column overload; the innermost nested level holds four values, T15 to T18.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18>(string command)
    {
        // Eighteen descriptors, indices 0 to 17.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Column 17 feeds Item18 through types[17].
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17])
            );
        }
    }
    /// <summary>
    /// Nineteen-column overload; the innermost level holds T15 to T19.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19>(string command)
    {
        // Nineteen descriptors, indices 0 to 18.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 18; a row needs at least 19 readable columns for the highest
            // index to resolve.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18])
            );
        }
    }
    /// <summary>
    /// Twenty-column overload; the innermost level holds six values, T15 to T20.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20>(string command)
    {
        // Twenty descriptors, indices 0 to 19.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // GetValue(19, types[19]) supplies Item20.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19])
            );
        }
    }
    /// <summary>
    /// Twenty-one-column overload, the widest form with two nested levels: 7 + 7 + 7 values.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21>(string command)
    {
        // Twenty-one descriptors, indices 0 to 20.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Column 20 becomes Item21, the last field of the second nested level.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20])
            );
        }
    }
    /// <summary>
    /// Twenty-two-column overload; at 22 elements the tuple gains a third level, with T22 alone in
    /// Rest.Rest.Rest.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22>(string command)
    {
        // Twenty-two descriptors; index 21 belongs to T22.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType() };

        // Rows are still pulled one at a time from ExecuteImpl, however wide the tuple is.
        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 21; Item22 is stored at the third nesting level.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21])
            );
        }
    }
    /// <summary>
    /// Twenty-three-column overload; the third nested level holds T22 and T23.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23>(string command)
    {
        // Twenty-three descriptors, indices 0 to 22.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // The last value read, GetValue(22, types[22]), becomes Item23.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22])
            );
        }
    }
    /// <summary>
    /// Twenty-four-column overload; the third level holds T22 to T24.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24>(string command)
    {
        // Twenty-four descriptors, indices 0 to 23.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 23 left to right, each paired with the descriptor at the same
            // index.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23])
            );
        }
    }
    /// <summary>
    /// Twenty-five-column overload; the third level holds T22 to T25.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25>(string command)
    {
        // Twenty-five descriptors, indices 0 to 24.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Column 24 feeds Item25 through types[24].
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24])
            );
        }
    }
    /// <summary>
    /// Twenty-six-column overload; the third level holds T22 to T26.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26>(string command)
    {
        // Twenty-six descriptors, indices 0 to 25.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 25; a failed cast in any column ends enumeration with that
            // exception.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25])
            );
        }
    }
    /// <summary>
    /// Twenty-seven-column overload; the third level holds T22 to T27.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27>(string command)
    {
        // Twenty-seven descriptors, indices 0 to 26.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType(), typeof(T27).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // GetValue(26, types[26]) supplies Item27.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25]),
                (T27)item.GetValue(26, types[26])
            );
        }
    }
    /// <summary>
    /// Twenty-eight-column overload, the widest form with three nested levels: 7 + 7 + 7 + 7
    /// values.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28>(string command)
    {
        // Twenty-eight descriptors, indices 0 to 27.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType(), typeof(T27).ToArgumentType(), typeof(T28).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Column 27 becomes Item28, the last field of the third nested level.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25]),
                (T27)item.GetValue(26, types[26]),
                (T28)item.GetValue(27, types[27])
            );
        }
    }
    /// <summary>
    /// Twenty-nine-column overload; at 29 elements a fourth nested level appears, holding T29
    /// alone.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29>(string command)
    {
        // Twenty-nine descriptors; index 28 belongs to T29.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType(), typeof(T27).ToArgumentType(), typeof(T28).ToArgumentType(), typeof(T29).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 28; Item29 is stored at the fourth nesting level.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25]),
                (T27)item.GetValue(26, types[26]),
                (T28)item.GetValue(27, types[27]),
                (T29)item.GetValue(28, types[28])
            );
        }
    }
    /// <summary>
    /// Thirty-column overload; the fourth level holds T29 and T30.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30>(string command)
    {
        // Thirty descriptors, indices 0 to 29.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType(), typeof(T27).ToArgumentType(), typeof(T28).ToArgumentType(), typeof(T29).ToArgumentType(), typeof(T30).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // The last value read, GetValue(29, types[29]), becomes Item30.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25]),
                (T27)item.GetValue(26, types[26]),
                (T28)item.GetValue(27, types[27]),
                (T29)item.GetValue(28, types[28]),
                (T30)item.GetValue(29, types[29])
            );
        }
    }
    /// <summary>
    /// Thirty-one-column overload; the fourth level holds T29 to T31.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31>(string command)
    {
        // Thirty-one descriptors, indices 0 to 30.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType(), typeof(T27).ToArgumentType(), typeof(T28).ToArgumentType(), typeof(T29).ToArgumentType(), typeof(T30).ToArgumentType(), typeof(T31).ToArgumentType() };

        foreach (var item in ExecuteImpl(command))
        {
            // Reads columns 0 to 30 in order, each cast to its matching type parameter.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25]),
                (T27)item.GetValue(26, types[26]),
                (T28)item.GetValue(27, types[27]),
                (T29)item.GetValue(28, types[28]),
                (T30)item.GetValue(29, types[29]),
                (T31)item.GetValue(30, types[30])
            );
        }
    }
    /// <summary>
    /// Thirty-two-column overload, the widest one defined, so a typed read here can take at most 32
    /// columns per row; the fourth level holds T29 to T32.
    /// </summary>
    public IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31, T32)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31, T32>(string command)
    {
        // Thirty-two descriptors, indices 0 to 31, built once per enumeration and shared by every
        // row.
        var types = new[] { typeof(T1).ToArgumentType(), typeof(T2).ToArgumentType(), typeof(T3).ToArgumentType(), typeof(T4).ToArgumentType(), typeof(T5).ToArgumentType(), typeof(T6).ToArgumentType(), typeof(T7).ToArgumentType(), typeof(T8).ToArgumentType(), typeof(T9).ToArgumentType(), typeof(T10).ToArgumentType(), typeof(T11).ToArgumentType(), typeof(T12).ToArgumentType(), typeof(T13).ToArgumentType(), typeof(T14).ToArgumentType(), typeof(T15).ToArgumentType(), typeof(T16).ToArgumentType(), typeof(T17).ToArgumentType(), typeof(T18).ToArgumentType(), typeof(T19).ToArgumentType(), typeof(T20).ToArgumentType(), typeof(T21).ToArgumentType(), typeof(T22).ToArgumentType(), typeof(T23).ToArgumentType(), typeof(T24).ToArgumentType(), typeof(T25).ToArgumentType(), typeof(T26).ToArgumentType(), typeof(T27).ToArgumentType(), typeof(T28).ToArgumentType(), typeof(T29).ToArgumentType(), typeof(T30).ToArgumentType(), typeof(T31).ToArgumentType(), typeof(T32).ToArgumentType() };

        // Same single pass over ExecuteImpl's rows; enumerating again executes the command again.
        foreach (var item in ExecuteImpl(command))
        {
            // Column 31 feeds Item32 through types[31], the highest index used anywhere in this
            // class.
            yield return (
                (T1)item.GetValue(0, types[0]),
                (T2)item.GetValue(1, types[1]),
                (T3)item.GetValue(2, types[2]),
                (T4)item.GetValue(3, types[3]),
                (T5)item.GetValue(4, types[4]),
                (T6)item.GetValue(5, types[5]),
                (T7)item.GetValue(6, types[6]),
                (T8)item.GetValue(7, types[7]),
                (T9)item.GetValue(8, types[8]),
                (T10)item.GetValue(9, types[9]),
                (T11)item.GetValue(10, types[10]),
                (T12)item.GetValue(11, types[11]),
                (T13)item.GetValue(12, types[12]),
                (T14)item.GetValue(13, types[13]),
                (T15)item.GetValue(14, types[14]),
                (T16)item.GetValue(15, types[15]),
                (T17)item.GetValue(16, types[16]),
                (T18)item.GetValue(17, types[17]),
                (T19)item.GetValue(18, types[18]),
                (T20)item.GetValue(19, types[19]),
                (T21)item.GetValue(20, types[20]),
                (T22)item.GetValue(21, types[21]),
                (T23)item.GetValue(22, types[22]),
                (T24)item.GetValue(23, types[23]),
                (T25)item.GetValue(24, types[24]),
                (T26)item.GetValue(25, types[25]),
                (T27)item.GetValue(26, types[26]),
                (T28)item.GetValue(27, types[27]),
                (T29)item.GetValue(28, types[28]),
                (T30)item.GetValue(29, types[29]),
                (T31)item.GetValue(30, types[30]),
                (T32)item.GetValue(31, types[31])
            );
        }
    }
}
