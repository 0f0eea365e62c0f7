/*
 * Shared executor for functions that finds the target method by name and input count and wraps it
 * in a FunctionInvoker.
 */
using System.Reflection;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution.Function;

public sealed class FunctionExecutor: ExecutorBase<object, FunctionResult, FunctionInvoker>
{
    /// <summary>
    /// One shared instance, so the base class's method cache serves every lookup made through it.
    /// </summary>
    public static readonly FunctionExecutor Instance = new();

    protected override MethodFinderResult<object> FindMethod(
        Assembly assembly,
        string typeName,
        string methodName,
        MessageMeta inputMeta,
        MessageMeta outputMeta
    )
    {
        return MethodFinder.FindFunctionMethod(assembly, typeName, methodName, inputMeta.Count);
    }

    protected override FunctionInvoker CreateInvoker(MethodFinderResult<object> method, MessageMeta inputsMeta, MessageMeta outputsMeta)
    {
        return new FunctionInvoker(method, inputsMeta, outputsMeta);
    }
}
