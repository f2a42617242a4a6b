using System.Globalization;

/// <summary>
/// Class containing internal assembly information.
/// </summary>
internal static class InternalAssemblyInfo
{
    /// <summary>
    /// Gets the version of the assembly.
    /// </summary>
    public const string AssemblyVersionString = "26.11.12.1055";

    /// <summary>
    /// Gets the build date of the assembly.
    /// </summary>
    public const string AssemblyBuildDateString = "11/12/2026 10:55:00 -06:00";

    /// <summary>
    /// Gets the build date of the assembly.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);

    /// <summary>
    /// Gets the version of the assembly.
    /// </summary>
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
