using System.Globalization;
using System.Reflection;

[assembly: AssemblyInformationalVersion(InternalAssemblyInfo.AssemblyBuildDateString)]
[assembly: AssemblyVersion(InternalAssemblyInfo.AssemblyVersionString)]

/// <summary>
/// Compile-time assembly information <b>stored directly in the source code</b> so that it is
/// easy to find or change (and so that it gets checked into source control along with the rest
/// of the code).
/// </summary>
/// <remarks>
/// Locations, references, and usage this is based on:
/// - https://aka.ms/AssemblyInformationalVersion
/// - https://github.com/dotnet/sdk/issues/15374#issuecomment-2006959776
/// - https://learn.microsoft.com/en-us/dotnet/standard/base-types/best-practices-strings#cultural-sensitivity-of-parsing-and-formatting-methods
/// - https://learn.microsoft.com/en-us/dotnet/standard/base-types/custom-date-and-time-format-strings
/// - https://stackoverflow.com/a/69218438
/// </remarks>
internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.20.1610";
    public static Version AssemblyVersion { get; } = new(AssemblyVersionString);

    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(
        input: AssemblyBuildDateString,
        formatProvider: DateTimeFormatInfo.InvariantInfo);
} // internal static class InternalAssemblyInfo
