using System;
using System.Runtime.CompilerServices;

internal static class InternalAssemblyInfo
{
	public const String AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
	/// <summary>
	/// Parsed with the invariant format so the fixed string reads the same under any machine
	/// culture.
	/// </summary>
	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
	public const String AssemblyVersionString = "26.11.20.1610";
	/// <summary>
	/// The version string must keep four numeric parts or this initializer throws on first use.
	/// </summary>
	public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
