/*
 * Builds a per-run folder path under local application data. A missing version defaults to the
 * assembly version, and a missing start time defaults to this process's start time. The string
 * overload turns these into a "v"-prefixed segment and a file-name-safe segment, laid out as
 * Type\vVersion\StartTime\ under the product name.
 */
namespace Framework;

public static class ApplicationPaths
{
    public static string TemporaryFolder(string ProductName, string Type, Version? ProductVersion = null, DateTimeOffset? ProcessStartTime = null)
    {
        ProductVersion ??= InternalAssemblyInfo.AssemblyVersion;
        ProcessStartTime ??= System.Diagnostics.Process.GetCurrentProcess().StartTime;
        return TemporaryFolder(ProductName, Type, $"{ProductVersion}", ProcessStartTime.Format().AsSortableStandard());
        
    }
    public static string TemporaryFolder(string ProductName, string Type, string ProductVersion, string ProcessStartTime)
    {
        ProductVersion = "v" + ProductVersion;
        ProcessStartTime = ProcessStartTime.SafeFileName();
        return SpecialDirectories.Local.LocalApplicationData.GetPath(ProductName, $"{Type}\\{ProductVersion}\\{ProcessStartTime}\\");
    }
}
