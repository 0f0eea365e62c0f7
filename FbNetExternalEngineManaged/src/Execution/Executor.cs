/*
 * Resolves the module name to a DLL path, runs the routine through an AppDomainExecutor and wraps
 * the generator in a ResultSet. The executor's domain is unloaded right away if execution throws;
 * otherwise executor.Dispose goes to the ResultSet, which is then left to do the unloading.
 */
using System.IO;
using FbNetExternalEngineManaged.Execution.AppDomains;
using FbNetExternalEngineManaged.Helpers;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Execution
{
    internal static class Executor
    {
        public static ResultSet Execute(
            string module,
            string routineName,
            Argument[] inputs,
            Argument[] outputs)
        {
            var executor = new AppDomainExecutor(ResolveAssemblyPath(module), routineName, inputs, outputs);
            var generator = ExecuteSafe(executor);

            if (generator != null)
            {
                return new ResultSet(outputs, generator, executor.Dispose);
            }
            else
            {
                executor.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Relative names are placed under the base directory and ".dll" is always appended, so
        /// "Lib" becomes "&lt;base&gt;/Lib.dll" and "Lib.dll" becomes "Lib.dll.dll".
        /// </summary>
        private static string ResolveAssemblyPath(string name)
        {
            if (!Path.IsPathRooted(name))
            {
                name = Path.Combine(LocationHelper.BaseDirectory, name);
            }

            name = $"{name}.dll";

            return name;
        }

        private static IResultGenerator ExecuteSafe(AppDomainExecutor executor)
        {
            try
            {
                return executor.Execute();
            }
            catch
            {
                // Unloads the domain before the exception propagates; the bare throw keeps the
                // original stack trace.
                executor.Dispose();
                throw;
            }
        }
    }
}
