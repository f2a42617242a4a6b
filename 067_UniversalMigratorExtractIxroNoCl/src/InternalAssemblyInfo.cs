using System;
using System.Globalization;

internal static class InternalAssemblyInfo 
{
    public const String AssemblyVersionString = "26.11.20.1610";
    public const String AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    /// <summary>
    /// Invariant culture keeps the month-first date and its offset parsed the same whatever the
    /// machine's locale.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
