using System;

internal static class InternalAssemblyInfo
{
    /// <summary>
    /// System.DateTimeOffset value for the date and time the application assembly was built.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);

    /// <summary>
    /// System.Version object for the application assembly.
    /// </summary>
    public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);


    /// <summary>
    /// String equivalent of <see cref="AssemblyBuildDate" />.
    /// </summary>
    public const String AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    /// <summary>
    /// String equivalent of <see cref="AssemblyVersion" />.
    /// </summary>
    public const String AssemblyVersionString   = "26.11.20.1610";
}
