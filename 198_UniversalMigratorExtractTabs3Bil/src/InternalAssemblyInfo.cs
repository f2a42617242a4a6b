internal static partial class InternalAssemblyInfo
{
  public const string AssemblyVersionString = "26.11.20.1610";
  public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
}
internal static partial class InternalAssemblyInfo
{
  public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(InternalAssemblyInfo.AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
}
internal static partial class InternalAssemblyInfo
{
  public static System.Version AssemblyVersion { get; } = new System.Version(InternalAssemblyInfo.AssemblyVersionString);
}
