using System;
using System.Globalization;

internal static class InternalAssemblyInfo {
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    public const string AssemblyVersionString = "26.11.20.1610";

    /// <summary>
    /// Invariant culture keeps the parsed date independent of the machine's regional settings.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(a.be.sc(), CultureInfo.InvariantCulture);

    public static Version AssemblyVersion { get; } = new Version(a.be.sd());
}
