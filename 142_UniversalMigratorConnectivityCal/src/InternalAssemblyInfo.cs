using System.Globalization;

// ReSharper disable once CheckNamespace
internal static class InternalAssemblyInfo
{
	///<remarks>Value is formatted as "MM/dd/yyyy HH:mm:ss zzz".</remarks>
	public const String AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
	public const String AssemblyVersionString = "26.11.20.1610";
	public static DateTimeOffset AssemblyBuildDate { get; } =
		DateTimeOffset.Parse(AssemblyBuildDateString, CultureInfo.InvariantCulture);
	public static Version AssemblyVersion { get; }
		= new Version(AssemblyVersionString);
}
