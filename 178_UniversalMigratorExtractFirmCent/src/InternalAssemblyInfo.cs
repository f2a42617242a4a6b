internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.20.1610";
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    /// <summary>
    /// Invariant culture keeps this fixed string parsing the same on any machine locale.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(InternalAssemblyInfo.AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(InternalAssemblyInfo.AssemblyVersionString);
}
