internal static class InternalAssemblyInfo
{
	public const string AssemblyVersionString = "26.11.20.1610";

	public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

	public static global::System.DateTimeOffset AssemblyBuildDate { get; } = global::System.DateTimeOffset.Parse(global::EmbeddedText.StringLoader.GetBuildDateText(), (global::System.IFormatProvider)global::System.Globalization.DateTimeFormatInfo.InvariantInfo);

	public static global::System.Version AssemblyVersion { get; } = new global::System.Version(global::EmbeddedText.StringLoader.GetVersionText());
}
