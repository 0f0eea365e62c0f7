/*
 * Turns a module name into a full .dll path, resolving relative names against this engine
 * assembly's directory.
 */
using System.Reflection;

namespace FbNetExternalEngineManaged.Helpers;

internal static class LocationHelper
{
    private static readonly string BaseDirectory  = Path.GetDirectoryName(Assembly.GetExecutingAssembly()!.Location)!;

    public static string ResolveAssemblyPath(string name)
    {
        name += ".dll";
        if (!Path.IsPathRooted(name))
        {
            name = Path.Combine(BaseDirectory, name);
        }

        // Normalises segments such as .., so Plugins/../Foo resolves to Foo.dll in the base
        // directory.
        name = Path.GetFullPath(name);

        return name;
    }
}
