using System;

/// <summary>
/// Assembly metadata.
/// </summary>
internal static partial class InternalAssemblyInfo
{
    /// <summary>
    /// Assembly version, as a string.
    /// </summary>
    public const string AssemblyVersionString = "26.11.20.1610";

    /// <summary>
    /// Gets assembly version.
    /// </summary>
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
