/*
 * Splits and builds entry-point strings of the form module!type.method.
 */
using System.Text.RegularExpressions;

namespace FbNetExternalEngineManaged.Helpers;

internal static class EntryPointHelper
{
    public static (string ModuleName, string TypeName, string MethodName) Parse(string entryPoint)
    {
        // The method is the text after the last dot; for example, Mod!Ns.Calc.Add gives module
        // Mod, type Ns.Calc and method Add.
        Match match = Regex.Match(entryPoint, @"^(.+)!(.+)\.([^.]+)$");
        if (!match.Success)
            throw new ArgumentException($"Unable to parse '{entryPoint}' as entry point.");

        var moduleName = match.Groups[1].Value;
        var typeName   = match.Groups[2].Value;
        var methodName = match.Groups[3].Value;
        return (moduleName, typeName, methodName);
    }

    /// <summary>
    /// Joins the parts in the same module!type.method form that Parse splits.
    /// </summary>
    public static string Create(string module, string type, string method)
    {
        return $"{module}!{type}.{method}";
    }
}
