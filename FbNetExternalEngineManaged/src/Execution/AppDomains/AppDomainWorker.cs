/*
 * A MarshalByRefObject that gives the child AppDomain a callable entry point: calls on its proxy
 * run AppDomainExecutor's static Execute inside that domain.
 */
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Execution.AppDomains
{
    internal class AppDomainWorker : System.MarshalByRefObject
    {
        public AppDomainResultGenerator Execute(
            string assemblyPath,
            string routineName,
            Argument[] inputs,
            Argument[] outputs)
        {
            return AppDomainExecutor.Execute(assemblyPath, routineName, inputs, outputs);
        }
    }
}
