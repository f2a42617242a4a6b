using System;
using System.Globalization;

internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";

    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
