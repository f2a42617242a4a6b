using System;
using System.Globalization;

static class InternalAssemblyInfo
{
    /// <summary>
    /// Invariant culture keeps the month-first reading of the constant, whatever the machine's
    /// locale.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse
    (
        AssemblyBuildDateString,
        DateTimeFormatInfo.InvariantInfo
    );

    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);

    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";
}
