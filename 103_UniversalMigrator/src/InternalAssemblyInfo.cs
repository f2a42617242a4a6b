using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
internal static class InternalAssemblyInfo
{
    public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(InternalAssemblyInfo.AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
    public static Version AssemblyVersion { get; } = new Version(InternalAssemblyInfo.AssemblyVersionString);
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";
}
