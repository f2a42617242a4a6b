/// <summary>
/// Holds the build's version and timestamp as constant strings, plus a parsed Version and
/// DateTimeOffset, each built once using invariant culture.
/// </summary>
internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.10.13.1436";
    public const string AssemblyBuildDateString = "10/13/2026 14:36:24 -05:00";
    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse("10/13/2026 14:36:24 -05:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);
    public static System.Version AssemblyVersion { get; } = new System.Version("26.10.13.1436");
}
