using System.Globalization;
using System.Runtime.CompilerServices;

internal static class InternalAssemblyInfo {
	public const string AssemblyVersionString = "26.11.16.0601";
	public const string AssemblyBuildDateString = "11/16/2026 06:01:40 -06:00";
	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse("11/16/2026 06:01:40 -06:00", DateTimeFormatInfo.InvariantInfo);
	public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
