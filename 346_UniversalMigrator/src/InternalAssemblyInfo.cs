internal static class InternalAssemblyInfo
{
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
    public const string AssemblyVersionString = "26.11.20.1610";

    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);

    public static System.Version AssemblyVersion { get; } = new("26.11.20.1610");
}
