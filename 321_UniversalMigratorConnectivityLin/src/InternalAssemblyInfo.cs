internal static class InternalAssemblyInfo
{
	public const global::System.String AssemblyBuildDateString      = "11/20/2026 16:10:07 -06:00";
	public const global::System.String AssemblyVersionString        = "26.11.20.1610";

	public static global::System.DateTimeOffset AssemblyBuildDate   { get; } = global::System.DateTimeOffset.Parse(AssemblyBuildDateString, global::System.Globalization.DateTimeFormatInfo.InvariantInfo);

	public static global::System.Version    AssemblyVersion        { get; } = new(AssemblyVersionString);
}
