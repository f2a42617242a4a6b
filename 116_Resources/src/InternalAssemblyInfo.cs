internal static class InternalAssemblyInfo
{
	/// <summary>
	/// The date the assembly was built formatted as the SortableDateTimePattern.
	/// </summary>
	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

	/// <summary>
	/// The date the assembly was built as a DateTimeOffset instance.
	/// </summary>
	public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(InternalAssemblyInfo.AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);

	/// <summary>
	/// The version of the assembly.
	/// </summary>
	public const string AssemblyVersionString = "26.11.20.1610";

	/// <summary>
	/// The version of the assembly as a Version instance.
	/// </summary>
	public static System.Version AssemblyVersion { get; } = new System.Version(InternalAssemblyInfo.AssemblyVersionString);

}
