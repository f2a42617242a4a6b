internal static class InternalAssemblyInfo
{
	public const string AssemblyBuildDateString        = "11/20/2026 16:10:07 -06:00";
	public const string AssemblyVersionString          = "26.11.20.1610";

	public static System.Version AssemblyVersion { get; } = new(AssemblyVersionString);

	public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
}
