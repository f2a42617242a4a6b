namespace UniversalMigrator.Inject.Graph;
internal static class InternalAssemblyInfo
{
    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, global::System.Globalization.DateTimeFormatInfo.InvariantInfo);

    public static System.Version AssemblyVersion { get; } = new(AssemblyVersionString);
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";
}
