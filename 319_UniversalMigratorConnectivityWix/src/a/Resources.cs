// Stand-in for the hidden text table Resources: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Wix;

internal static class Resources
{
    public static string alt_limit_name => string.Empty;

    public static string cursor_name => string.Empty;

    public static string skip_name => string.Empty;
}
