/*
 * Runs a routine from a user assembly inside a new AppDomain made for each executor. The
 * constructor creates the domain, and Execute places an AppDomainWorker proxy in it. The worker
 * calls back into the static Execute, so the assembly is loaded, the method is found and it is
 * invoked inside that domain. The returned generator is a MarshalByRefObject, so fetching rows
 * later also runs there. Dispose unloads the domain and the user assembly with it, so it has to
 * come after the rows are read.
 */
using System;
using System.Linq;
using System.Reflection;
using FbNetExternalEngineManaged.Helpers;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Execution.AppDomains
{
    internal class AppDomainExecutor : IDisposable
    {
        private readonly string _assemblyPath;
        private readonly string _routineName;
        private readonly Argument[] _inputs;
        private readonly Argument[] _outputs;
        /// <summary>
        /// Created once in the constructor. After Dispose it refers to an unloaded domain, so an
        /// executor can't be reused.
        /// </summary>
        private AppDomain _appDomain;

        public AppDomainExecutor(string assemblyPath, string routineName, Argument[] inputs, Argument[] outputs)
        {
            _assemblyPath = assemblyPath;
            _routineName = routineName;
            _inputs = inputs;
            _outputs = outputs;
            _appDomain = CreateAppDomain();
        }

        public AppDomainResultGenerator Execute()
        {
            var workerType = typeof(AppDomainWorker);

            // Builds the worker in the child domain and returns a proxy, so worker.Execute runs
            // there and not in the calling domain.
            var worker = (AppDomainWorker)_appDomain.CreateInstanceAndUnwrap(
                workerType.Assembly.FullName,
                workerType.FullName);

            return worker.Execute(
                _assemblyPath,
                _routineName,
                _inputs,
                _outputs);
        }

        public void Dispose()
        {
            AppDomain.Unload(_appDomain);
        }

        /// <summary>
        /// Reached through AppDomainWorker and runs inside the child domain, so the user assembly
        /// loads into that domain and not the caller's.
        /// </summary>
        internal static AppDomainResultGenerator Execute(
            string assemblyPath,
            string routineName,
            Interop.Argument[] inputs,
            Interop.Argument[] outputs)
        {
            var assembly = AssemblyLoader.LoadAssembly(assemblyPath);
            var method = MethodFinder.FindMethod(assembly, routineName, inputsCount: inputs.Count(), outputsCount: outputs.Count());
            var enumerator = MethodInvoker.InvokeMethod(method, inputs);

            return new AppDomainResultGenerator(enumerator);
        }

        private static AppDomain CreateAppDomain()
        {
            var setup = new AppDomainSetup()
            {
                ApplicationBase = LocationHelper.BaseDirectory,
                LoaderOptimization = LoaderOptimization.MultiDomainHost
            };

            return AppDomain.CreateDomain(Guid.NewGuid().ToString(), null, setup);
        }
    }
}
