using System.Globalization;

internal static class InternalAssemblyInfo
{
	/// <summary>
	/// Parsed with invariant culture so the date reads the same on every machine.
	/// </summary>
	public static DateTimeOffset AssemblyBuildDate { get; } = DateTimeOffset.Parse(StringTables.StringTable.vd(), DateTimeFormatInfo.InvariantInfo);
	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

	public static Version AssemblyVersion { get; } = new(StringTables.StringTable.ve());
	public const string AssemblyVersionString = "26.11.20.1610";
}
