// Stand-in for the hidden text table LeadDocketClient: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class LeadDocketClient
{
    public static string Path => string.Empty;
}
