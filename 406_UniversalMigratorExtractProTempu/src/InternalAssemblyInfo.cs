using System;
using System.Globalization;

internal static class InternalAssemblyInfo
{
    #region Build Time (UTC)

    /// <summary>
    /// Gets a <see cref="System.DateTimeOffset"/> that represent the date and time of the build.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);

    /// <summary>
    /// Gets the date and time of the build.
    /// </summary>
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    #endregion
    #region Version

    /// <summary>
    /// Gets a <see cref="System.Version"/> that represents an assembly version.
    /// </summary>
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);

    /// <summary>
    /// Get the version of the assembly.
    /// </summary>
    public const string AssemblyVersionString = "26.11.20.1610";

    #endregion
}
