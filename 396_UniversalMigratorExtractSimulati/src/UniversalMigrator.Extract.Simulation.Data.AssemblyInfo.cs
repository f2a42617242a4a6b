using System;
using System.Reflection;

[assembly: System.Reflection.AssemblyCompanyAttribute("Oblarix")]
[assembly: System.Reflection.AssemblyConfigurationAttribute("Debug")]
[assembly: System.Reflection.AssemblyFileVersionAttribute("26.11.20.1610")]
[assembly: System.Reflection.AssemblyInformationalVersionAttribute("26.11.20.1610")]
[assembly: System.Reflection.AssemblyProductAttribute("UniversalMigrator.Extract.Simulation.Data")]
[assembly: System.Reflection.AssemblyTitleAttribute("UniversalMigrator.Extract.Simulation.Data")]
[assembly: System.Reflection.AssemblyVersionAttribute("26.11.20.1610")]

internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.20.1610";
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);

    public static System.Version AssemblyVersion { get; } = new(AssemblyVersionString);
}
