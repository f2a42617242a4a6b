using System;
using System.Globalization;

/// <summary>Auto-generated file containing constant properties.</summary>
internal static class InternalAssemblyInfo
{
  /// <summary>The build date.</summary>
  public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
  
  /// <summary>The version.</summary>
  public const string AssemblyVersionString = "26.11.20.1610";
  
  /// <summary>The build date.</summary>
  public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(@AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
  
  /// <summary>The version.</summary>
  public static Version AssemblyVersion { get; } = Version.Parse(@AssemblyVersionString);
}
