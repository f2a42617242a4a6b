using System;
using System.Globalization;



internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    public const string AssemblyVersionString = "26.11.20.1610";



    /// <summary>
    /// Parsed with invariant format info so the build date reads the same whatever the machine's
    /// culture is.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(
        ThisAssembly.Info.AssemblyBuildDateString,
        DateTimeFormatInfo.InvariantInfo
    );



    public static Version AssemblyVersion { get; } = new Version(
        ThisAssembly.Info.AssemblyVersionString
    );
}
