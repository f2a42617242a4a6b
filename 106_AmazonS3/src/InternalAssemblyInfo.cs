using System;
using System.Globalization;

/// <summary>
/// Provides build information for the assembly.
/// </summary>
internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";

    /// <summary>
    /// Gets the build date of the assembly.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(TextTables.StringTable.GetText00(), DateTimeFormatInfo.InvariantInfo);

    /// <summary>
    /// Gets the version of the assembly.
    /// </summary>
    public static Version AssemblyVersion { get; } = new Version(TextTables.StringTable.GetText01());
}
