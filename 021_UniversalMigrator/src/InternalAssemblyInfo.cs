internal static class InternalAssemblyInfo
{
    /// <summary>
    /// The invariant format reads this month-first string the same way whatever the machine culture
    /// is, and keeps its offset.
    /// </summary>
    public static global::System.DateTimeOffset AssemblyBuildDate { get; } = global::System.DateTimeOffset.Parse(AssemblyBuildDateString, global::System.Globalization.DateTimeFormatInfo.InvariantInfo);
    public static global::System.Version AssemblyVersion { get; } = new global::System.Version(AssemblyVersionString);
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";
}
