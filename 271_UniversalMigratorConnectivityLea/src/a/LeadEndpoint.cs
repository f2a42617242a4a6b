// Stand-in for the hidden text table of LeadEndpoint: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

public partial class LeadEndpoint
{
    internal static string ApiName => string.Empty;

    internal static string MatterStage1KeyWord => string.Empty;
}
