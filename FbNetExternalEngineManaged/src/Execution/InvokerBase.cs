/*
 * Runs a found method against engine message buffers and turns its return into a result object.
 * Invoke binds the input buffer, the output buffer and the blob handler to the two Arguments. It
 * then runs the method while holding a machine-wide named mutex, and the subclass wraps the
 * return. The Arguments are fields reused by every call, so a result that writes outputs later
 * uses whichever buffer the most recent Invoke bound.
 */
using System.Runtime.CompilerServices;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Interop;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution;

public abstract class InvokerBase<TMethodResult, TPluginResult>
    where TPluginResult : ExecutionResultBase<TMethodResult>
{
    private readonly MethodFinderResult<TMethodResult> _method;
    private readonly Arguments _inputs;
    private readonly Arguments _outputs;

    public InvokerBase(MethodFinderResult<TMethodResult> method, MessageMeta inputsMeta, MessageMeta outputsMeta)
    {
        _method = method;
        _inputs = new Arguments(inputsMeta);
        _outputs = new Arguments(outputsMeta);
    }

    public unsafe TPluginResult Invoke(void* inMsg, void* outMsg, IBlobHandler blobHandler, IStatementExecutor statementExecutor)
    {
        _inputs.Use(inMsg, blobHandler);
        _outputs.Use(outMsg, blobHandler);

        TMethodResult result = InvokeDemo(_inputs, statementExecutor);

        return MethodToPluginResult(_method.OutputTypes, _outputs, result);
    }

    protected abstract TPluginResult MethodToPluginResult(ArgumentType[] outputTypes, Arguments outputs, TMethodResult result);

    private TMethodResult InvokeDemo(Arguments inputs, IStatementExecutor statementExecutor)
    {
        // A Global named mutex serializes calls across all processes on the machine, not just
        // threads in this one.
        using var mutex = new Mutex(false, @"Global\FbNetExternalEngine-Demo");
        try
        {
            try
            {
                // If an earlier owner ended without releasing, WaitOne throws
                // AbandonedMutexException but still grants ownership, so ignoring it keeps the
                // release in finally valid.
                mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                // ignored
            }

            return InvokeImpl(inputs, statementExecutor);
        }
        finally
        {
            mutex.ReleaseMutex();
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private TMethodResult InvokeImpl(Arguments inputs, IStatementExecutor statementExecutor) => _method.Invoke(inputs, statementExecutor);
}
