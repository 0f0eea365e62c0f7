/*
 * Invoker for procedures; it wraps the returned enumerator in a ProcedureResult.
 */
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution.Procedure;

public sealed class ProcedureInvoker: InvokerBase<System.Collections.IEnumerator, ProcedureResult>
{
    public ProcedureInvoker(MethodFinderResult<System.Collections.IEnumerator> method, MessageMeta inputsMeta, MessageMeta outputsMeta) : base(
        method,
        inputsMeta,
        outputsMeta
    )
    {
    }

    protected override ProcedureResult MethodToPluginResult(ArgumentType[] outputTypes, Arguments outputs, System.Collections.IEnumerator result)
    {
        // A null enumerator gives a null result, so callers must check for null before calling
        // SetNext.
        return result == null ? null : new ProcedureResult(outputTypes, outputs, result);
    }
}
