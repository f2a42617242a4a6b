using System;
using System.Globalization;
using App;

// ReSharper disable once CheckNamespace
internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.20.1610", AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(StringTable.LoadText000(), DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(StringTable.LoadText001());
}
