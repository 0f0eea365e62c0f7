/*
 * Declares how a user's routine runs SQL through the trailing context parameter it is handed.
 * There is one plain Execute for statements whose rows are not read. Generic Execute overloads
 * take one to thirty-two type arguments and return each row as a value tuple, where the Nth type
 * argument gives the .NET type of the Nth column. The interface only fixes these shapes; reading
 * rows and converting values belong to whichever class implements it.
 */
namespace FbNetExternalEngineIntegration.ExecutionContext;

/// <summary>
/// Lets a user's method run SQL on the connection it was called on. A method is given it by declaring
/// a last parameter of this type, after its inputs.
/// </summary>
public interface IExecutionContext
{
    /// <summary>
    /// Takes no type arguments and returns nothing, so any rows the command yields cannot reach the
    /// caller; a generic overload is needed to read them.
    /// </summary>
    void Execute(string command);
    /// <summary>
    /// A one-column row comes back as ValueTuple&lt;T1&gt; because C# has no tuple syntax for a
    /// single element, so callers read the column through Item1; for example,
    /// Execute&lt;int&gt;(...) yields rows whose Item1 is the first column.
    /// </summary>
    IEnumerable<ValueTuple<T1>> Execute<T1>(string command);
    /// <summary>
    /// From two columns on, the tuple syntax is used and the number of type arguments is the number
    /// of columns described, in order; Execute&lt;int, string&gt; describes rows of an int column
    /// followed by a string column.
    /// </summary>
    IEnumerable<(T1, T2)> Execute<T1, T2>(string command);
    IEnumerable<(T1, T2, T3)> Execute<T1, T2, T3>(string command);
    IEnumerable<(T1, T2, T3, T4)> Execute<T1, T2, T3, T4>(string command);
    IEnumerable<(T1, T2, T3, T4, T5)> Execute<T1, T2, T3, T4, T5>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6)> Execute<T1, T2, T3, T4, T5, T6>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7)> Execute<T1, T2, T3, T4, T5, T6, T7>(string command);
    /// <summary>
    /// Eight elements is where the C# tuple type stops being flat: (T1, …, T8) is ValueTuple&lt;T1,
    /// …, T7, ValueTuple&lt;T8&gt;&gt;, so code that walks the fields by reflection finds the
    /// eighth column under Rest rather than as an eighth field.
    /// </summary>
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8)> Execute<T1, T2, T3, T4, T5, T6, T7, T8>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>(string command);
    /// <summary>
    /// At sixteen columns the nesting is two levels deep: columns 8 to 14 sit in Rest, and columns
    /// 15 and 16 sit in Rest.Rest, because each level holds seven items.
    /// </summary>
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30>(string command);
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31>(string command);
    /// <summary>
    /// Thirty-two is the largest overload, so a row with more columns cannot be read as one tuple
    /// through this interface; its 32 elements nest as 7+7+7+7+4 across four Rest levels.
    /// </summary>
    IEnumerable<(T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31, T32)> Execute<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19, T20, T21, T22, T23, T24, T25, T26, T27, T28, T29, T30, T31, T32>(string command);
}
