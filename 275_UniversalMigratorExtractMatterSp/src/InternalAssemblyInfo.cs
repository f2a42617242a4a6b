using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyBuildDate( /*AssemblyBuildDateStart*/ "11/20/2026 16:10:07 -06:00" /*AssemblyBuildDateEnd*/)]

[assembly: AssemblyVersion( /*AssemblyVersionStart*/ "26.11.20.1610" /*AssemblyVersionEnd*/)]

internal static class InternalAssemblyInfo
{
  public const string AssemblyBuildDateString = /*AssemblyBuildDateStart*/ "11/20/2026 16:10:07 -06:00" /*AssemblyBuildDateEnd*/;
  public static DateTimeOffset    AssemblyBuildDate { get; } = DateTimeOffset.Parse(
    s: /*AssemblyBuildDateStart*/ "11/20/2026 16:10:07 -06:00" /*AssemblyBuildDateEnd*/,
    provider: DateTimeFormatInfo.InvariantInfo
  );

  public const string AssemblyVersionString = /*AssemblyVersionStart*/ "26.11.20.1610" /*AssemblyVersionEnd*/;
  public static Version   AssemblyVersion { get; } = new Version(version: /*AssemblyVersionStart*/ "26.11.20.1610" /*AssemblyVersionEnd*/);
}
