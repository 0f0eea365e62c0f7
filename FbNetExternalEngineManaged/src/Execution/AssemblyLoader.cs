/*
 * Loads the user assembly by file path into whichever AppDomain is current, which is the child
 * domain when called through AppDomainWorker.
 */
using System;
using System.Reflection;

namespace FbNetExternalEngineManaged.Execution
{
    internal static class AssemblyLoader
    {
        public static Assembly LoadAssembly(string path)
        {
            try
            {
                return AppDomain.CurrentDomain.Load(new AssemblyName { CodeBase = path });
            }
            catch
            {
                // Any load failure, such as a missing file or a bad image, surfaces as an
                // ArgumentException that names the path.
                throw new ArgumentException($"Cannot load assembly '{path}'.");
            }
        }
    }
}
