internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.19.2156";
    public const string AssemblyBuildDateString = "11/19/2026 21:56:49 -06:00";
    
    /// <summary>
    /// The build date string carries an explicit offset and is parsed with invariant culture, so
    /// the result does not depend on the machine's regional settings.
    /// </summary>
    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
    /// <summary>
    /// System.Version accepts this four-part string as major, minor, build and revision: 26, 11,
    /// 19, 2156.
    /// </summary>
    public static System.Version AssemblyVersion { get; } = new System.Version(AssemblyVersionString);
}
