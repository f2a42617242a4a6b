using System;
using System.Globalization;

internal static class InternalAssemblyInfo
{
  // Constants (2) 

  public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
  public const string AssemblyVersionString = "26.11.20.1610";

  // Static Properties (2) 

  public static DateTimeOffset AssemblyBuildDate { get; }
    = DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", DateTimeFormatInfo.InvariantInfo);

  public static Version AssemblyVersion { get; }
    = new Version("26.11.20.1610");
}
