using System;

internal static class InternalAssemblyInfo
{
    public const String AssemblyVersionString = "26.11.20.1610";
    public const String AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    /// <summary>
    /// Parsed with invariant culture so the date format reads the same on any machine locale. A
    /// malformed string throws when the type first initializes.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; }
        = DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);

    /// <summary>
    /// The version string must have two to four dot-separated numeric parts, or type initialization
    /// throws.
    /// </summary>
    public static Version AssemblyVersion { get; }
        = new Version(AssemblyVersionString)
        ;
}
