using System;

internal static class InternalAssemblyInfo
{
	public const string AssemblyBuildDateString = "11/12/2026 10:55:00 -06:00";
	public const string AssemblyVersionString = "26.11.12.1055";

	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse("11/12/2026 10:55:00 -06:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);
	public static Version AssemblyVersion { get; } = new Version("26.11.12.1055");
}
