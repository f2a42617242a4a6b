/*
 * Holds the build timestamp and version as constant strings and parses them once, when the type
 * initializes, into a DateTimeOffset and a Version using invariant culture.
 */
using System.Globalization;

static partial class InternalAssemblyInfo
{ 
	public const string AssemblyBuildDateString = @"11/20/2026 16:10:07 -06:00";
	public const string AssemblyVersionString = @"26.11.20.1610";
	
	public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, DateTimeFormatInfo.InvariantInfo);
	public static System.Version AssemblyVersion { get; } = new(AssemblyVersionString);
}
