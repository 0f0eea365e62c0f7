/*
 * Writes a function's return value to output slot zero, using that slot's type, as soon as the
 * result is constructed.
 */
using FbNetExternalEngineManaged.Argument;

namespace FbNetExternalEngineManaged.Execution.Function;

public sealed class FunctionResult: ExecutionResultBase<object>
{
    public FunctionResult(ArgumentType[] outputTypes, Arguments outputs, object result) : base(outputTypes, outputs, result)
    {
        _outputs.SetValue(0, _outputTypes[0], _result);
    }
}
