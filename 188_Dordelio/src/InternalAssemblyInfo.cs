using System.Globalization;

internal static class InternalAssemblyInfo
{
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new(AssemblyVersionString);

    public const string AssemblyVersionString = "26.11.16.0601";
    public const string AssemblyBuildDateString = "11/16/2026 06:01:40 -06:00";    
}
