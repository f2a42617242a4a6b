internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.10.13.1436";
    public const string AssemblyBuildDateString = "10/13/2026 14:36:24 -05:00";
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
