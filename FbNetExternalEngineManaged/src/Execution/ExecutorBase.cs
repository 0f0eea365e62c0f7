/*
 * Resolves an entry-point string to a method in a loaded assembly, caches that lookup, and builds
 * an invoker for it. Initialize parses the entry point into module, type and method, loads the
 * module's assembly from its resolved path, and lets the subclass find the method. The found
 * method then goes to the subclass's CreateInvoker. Each call gets a new invoker, while the method
 * lookup is shared by every call with the same entry point.
 */
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Helpers;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution;

public abstract class ExecutorBase<TMethodResult, TPluginResult, TInvoker>
    where TPluginResult : ExecutionResultBase<TMethodResult>
    where TInvoker : InvokerBase<TMethodResult, TPluginResult>
{
    private readonly ReaderWriterLockSlim _rwLock;
    /// <summary>
    /// The cache key is the entry point alone, so the input and output metadata matter only on the
    /// first lookup for that key.
    /// </summary>
    private readonly Dictionary<string, MethodFinderResult<TMethodResult>> _methods;

    protected ExecutorBase()
    {
        _rwLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        _methods = new Dictionary<string, MethodFinderResult<TMethodResult>>(MetadataMatcher.StringComparer);
    }

    protected abstract MethodFinderResult<TMethodResult> FindMethod(System.Reflection.Assembly assembly,
                                                                    string typeName,
                                                                    string methodName,
                                                                    MessageMeta inputMeta,
                                                                    MessageMeta outputMeta);

    public TInvoker Initialize(string entryPoint, MessageMeta inputsMeta, MessageMeta outputsMeta)
    {
        MethodFinderResult<TMethodResult> method = GetMethod(entryPoint, inputsMeta, outputsMeta);

        return CreateInvoker(method, inputsMeta, outputsMeta);
    }

    protected abstract TInvoker CreateInvoker(MethodFinderResult<TMethodResult> method,
                                              MessageMeta inputsMeta,
                                              MessageMeta outputsMeta);

    private MethodFinderResult<TMethodResult> GetMethod(string entryPoint, MessageMeta inputsMeta, MessageMeta outputsMeta)
    {
        // Only one thread can hold the upgradeable lock at a time, so on a miss it can upgrade to
        // the write lock without another thread adding the same key in between.
        _rwLock.EnterUpgradeableReadLock();
        try
        {
            if (!_methods.TryGetValue(entryPoint, out MethodFinderResult<TMethodResult>? method))
            {
                _rwLock.EnterWriteLock();
                try
                {
                    (string moduleName, string typeName, string methodName) = EntryPointHelper.Parse(entryPoint);
                    string path = LocationHelper.ResolveAssemblyPath(moduleName);
                    var assembly = Helpers.AssemblyLoader.LoadAssembly(path);

                    method = FindMethod(assembly, typeName, methodName, inputsMeta, outputsMeta);
                    // Reached only on success; if parsing, loading or FindMethod throws, nothing
                    // is cached and the next call tries again.
                    _methods.Add(entryPoint, method);
                }
                finally
                {
                    _rwLock.ExitWriteLock();
                }
            }

            return method;
        }
        finally
        {
            _rwLock.ExitUpgradeableReadLock();
        }
    }
}
