namespace FbNetExternalEngineManaged.Method;

/// <summary>
/// How names from entry points are matched against the names in user libraries.
/// </summary>
internal static class MetadataMatcher
{
    /// <summary>
    /// Ordinal and case-sensitive, as type and method names are looked up.
    /// </summary>
    public static readonly StringComparer StringComparer = System.StringComparer.Ordinal;
}
