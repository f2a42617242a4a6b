using System;
using System.Globalization;

namespace UniversalMigrator.Extract.JalmeVan;

internal static class InternalAssemblyInfo
{
    public const String AssemblyBuildDateString = /*AssemblyBuildDateBegin*/"11/20/2026 16:10:07 -06:00"/*AssemblyBuildDateEnd*/;
    public const String AssemblyVersionString = /*AssemblyVersionBegin*/"26.11.20.1610"/*AssemblyVersionEnd*/;

    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
