internal static class InternalAssemblyInfo
{
	public const string AssemblyBuildDateString = @"11/12/2026 10:55:00 -06:00";
	
	public const string AssemblyVersionString = @"26.11.12.1055";
	
	public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
	
	public static System.Version AssemblyVersion { get; } = new System.Version(AssemblyVersionString);
}
