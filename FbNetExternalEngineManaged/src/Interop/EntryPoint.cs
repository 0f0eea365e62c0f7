using System;
using System.Linq;
using FbNetExternalEngineManaged.Execution;

namespace FbNetExternalEngineManaged.Interop
{
    /// <summary>
    /// Provides entry point for external procedure.
    /// </summary>
    public static class EntryPoint
    {
        /// <summary>
        /// Executes specified routine in given assembly.
        /// </summary>
        /// <param name="entryPoint">Routine name.</param>
        /// <param name="inputs">Input parameters.</param>
        /// <param name="outputs">Output parameters.</param>
        /// <returns>Object representing results.</returns>
        public static ResultSet Execute(string entryPoint, Argument[] inputs, Argument[] outputs)
        {
            // Splitting at most twice keeps any later '!' as part of the routine name.
            // "Lib!NS.Type.Method" yields module "Lib" and routine "NS.Type.Method".
            var routineParts = entryPoint.Split(new[] { '!' }, 2);
            if (routineParts.Count() < 2)
            {
                throw new ArgumentException($"Entry point '{entryPoint}' is not valid.");
            }

            return Executor.Execute(routineParts[0], routineParts[1], inputs, outputs);
        }
    }
}
