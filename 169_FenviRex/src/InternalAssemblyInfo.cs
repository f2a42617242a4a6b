internal static class InternalAssemblyInfo
{
    public const string AssemblyVersionString = "26.11.20.0858";
    public const string AssemblyBuildDateString = "11/20/2026 08:58:20 -06:00";
    public static System.Version AssemblyVersion { get; } = new("26.11.20.0858");
    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse("11/20/2026 08:58:20 -06:00", System.Globalization.DateTimeFormatInfo.InvariantInfo);
}
