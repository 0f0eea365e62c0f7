/*
 * Invoker for functions; it wraps the method's return value in a FunctionResult, whose constructor
 * writes that value to output slot zero.
 */
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution.Function;

public sealed class FunctionInvoker: InvokerBase<object, FunctionResult>
{
    public FunctionInvoker(MethodFinderResult<object> method, MessageMeta inputsMeta, MessageMeta outputsMeta) : base(method,
        inputsMeta, outputsMeta)
    {
    }

    protected override FunctionResult MethodToPluginResult(ArgumentType[] outputTypes, Arguments outputs, object result)
    {
        return new FunctionResult(outputTypes, outputs, result);
    }
}
