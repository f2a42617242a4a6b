using System;
using System.Globalization;

/// <summary>Build information for this assembly.</summary>
internal static class InternalAssemblyInfo
{
	/// <summary>Build date as text.</summary>
	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

	/// <summary>Version as text.</summary>
	public const string AssemblyVersionString = "26.11.20.1610";

	/// <summary>Build date.</summary>
	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);

	/// <summary>Version.</summary>
	public static Version AssemblyVersion { get; } = new Version(AssemblyVersionString);
}
