using System;
using Strings;

internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";  // Date format is MM/dd/yyyy
    public const string AssemblyVersionString = "26.11.20.1610";
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(StringTable.GetBuildDateText(), System.Globalization.DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(StringTable.GetVersionText());
}
