// Stand-in for the hidden text table RemoteDefaults: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Wix;

internal static class RemoteDefaults
{
    public static string ID => string.Empty;
}
