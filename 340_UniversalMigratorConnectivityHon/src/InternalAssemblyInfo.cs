global using static InternalAssemblyInfo;

using System.Globalization;
using System.Reflection;

#pragma warning disable CA1861 // Avoid constant arrays as arguments

/// <summary>
/// Methods, Properties, and Classes tailored for this Assembly.
/// </summary>
internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    /// <summary>
    /// Parsed with the invariant culture, so the result does not depend on the machine's locale. A
    /// malformed string throws during type initialization.
    /// </summary>
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public const string AssemblyVersionString = "26.11.20.1610";
    /// <summary>
    /// Must be 2 to 4 dot-separated integers, or the Version constructor throws.
    /// </summary>
    public static Version AssemblyVersion { get; } = new(AssemblyVersionString);
}
