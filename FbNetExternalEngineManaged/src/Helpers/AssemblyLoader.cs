/*
 * Loads a module assembly from a file path into the load context that loaded this engine assembly.
 */
using System;
using System.Reflection;
using System.Runtime.Loader;

namespace FbNetExternalEngineManaged.Helpers;

internal static class AssemblyLoader
{
    public static Assembly LoadAssembly(string path)
    {
        try
        {
            AssemblyLoadContext parentContext = AssemblyLoadContext.GetLoadContext(Assembly.GetExecutingAssembly()!)!;
            return parentContext.LoadFromAssemblyPath(path);
        }
        catch (BadImageFormatException e)
        {
            throw new ArgumentException($"Cannot load assembly '{path}'.", e);
        }
    }
}
