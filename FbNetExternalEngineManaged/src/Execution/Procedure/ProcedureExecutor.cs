/*
 * Shared executor for procedures. The method must match by name, input count and output count, and
 * it returns an enumerator whose items are written to the output slots one at a time.
 */
using System.Reflection;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution.Procedure;

public sealed class ProcedureExecutor: ExecutorBase<System.Collections.IEnumerator, ProcedureResult, ProcedureInvoker>
{
    /// <summary>
    /// One shared instance, so every procedure lookup goes through the same cache.
    /// </summary>
    public static readonly ProcedureExecutor Instance = new();

    protected override MethodFinderResult<System.Collections.IEnumerator> FindMethod(
        Assembly assembly,
        string typeName,
        string methodName,
        MessageMeta inputMeta,
        MessageMeta outputMeta
    )
    {
        return MethodFinder.FindProcedureMethod(assembly, typeName, methodName, inputMeta.Count, outputMeta.Count);
    }

    protected override ProcedureInvoker CreateInvoker(
        MethodFinderResult<System.Collections.IEnumerator> method,
        MessageMeta inputsMeta,
        MessageMeta outputsMeta
    )
    {
        return new ProcedureInvoker(method, inputsMeta, outputsMeta);
    }
}
