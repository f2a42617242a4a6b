/*
 * Holds the fixed version string that the library exposes as its default application version.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class AppVersions
{
    public static string Default { get; } = "14.2.4";
}
