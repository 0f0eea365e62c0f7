/*
 * Steps through a procedure's enumerator and writes each item into the output slots.
 */
using System.Runtime.CompilerServices;
using FbNetExternalEngineManaged.Argument;

namespace FbNetExternalEngineManaged.Execution.Procedure;

public sealed class ProcedureResult: ExecutionResultBase<System.Collections.IEnumerator>
{
    public ProcedureResult(ArgumentType[] outputTypes, Arguments outputs, System.Collections.IEnumerator result) : base(outputTypes, outputs, result)
    {
    }

    /// <summary>
    /// Returns false once the enumerator is exhausted, leaving the outputs untouched. Otherwise the
    /// item must be a tuple with at least as many elements as there are output slots, and element i
    /// goes to slot i.
    /// </summary>
    public bool SetNext()
    {
        if (!_result.MoveNext())
            return false;

        var tuple = (ITuple)_result.Current;
        for (var i = 0; i < _outputTypes.Length; i++)
        {
            _outputs.SetValue(i, _outputTypes[i], tuple[i]);
        }

        return true;
    }
}
