using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("UniversalMigrator.Connectivity.Valravik.Tests", AllInternalsVisible = true)]

internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";

    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);

    [SuppressMessage("Style", "IDE1006: Naming Styles", Justification = "Part of synthetic information.")]
    public static Version AssemblyVersion { get; } = new(AssemblyVersionString);
}
