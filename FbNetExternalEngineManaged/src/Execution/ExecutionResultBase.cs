/*
 * Base for results, holding what they need to write method output into the output message: the
 * per-slot types, the bound output Arguments and the method's return value.
 */
using FbNetExternalEngineManaged.Argument;

namespace FbNetExternalEngineManaged.Execution;

public abstract class ExecutionResultBase<TResult>
{
    protected readonly ArgumentType[] _outputTypes;
    protected readonly Arguments _outputs;
    protected readonly TResult _result;

    public ExecutionResultBase(ArgumentType[] outputTypes, Arguments outputs, TResult result)
    {
        _outputTypes = outputTypes;
        _outputs = outputs;
        _result = result;
    }
}
