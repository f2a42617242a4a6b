using System;
using System.Globalization;

/// <summary>
/// Assembly metadata.
/// </summary>
internal static partial class InternalAssemblyInfo
{
    /// <summary>
    /// Build date, in invariant culture, as a string.
    /// </summary>
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    /// <summary>
    /// Gets the build date of this assembly.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } =
        DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
}
