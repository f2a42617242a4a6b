using System;

// These are named to be consistent with the well-known AssemblyInformationalVersion which can only be set by attributes.
internal static class InternalAssemblyInfo {
    // https://learn.microsoft.com/en-us/dotnet/standard/base-types/standard-date-and-time-format-strings
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";

    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
