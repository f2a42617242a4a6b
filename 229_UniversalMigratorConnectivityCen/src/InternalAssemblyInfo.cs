internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.20.1610";
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    /// <summary>
    /// The stamp is parsed with invariant format info, so it reads the same under any culture.
    /// </summary>
    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
    /// <summary>
    /// This needs two to four numeric parts, or type initialization throws.
    /// </summary>
    public static System.Version AssemblyVersion { get; } = new System.Version(AssemblyVersionString);
}
