using System;
using System.Globalization;

internal static class InternalAssemblyInfo
{
    /// <summary>
    /// Parsed with the invariant culture, so the month-first date reads the same on every machine;
    /// changing the format here can make the type initializer throw.
    /// </summary>
    public const string AssemblyBuildDateString = @"11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = @"26.11.20.1610";

    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, CultureInfo.InvariantCulture);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
