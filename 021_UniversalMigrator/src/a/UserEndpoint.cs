// Stand-in for the hidden texts of UserEndpoint (its route and the tenant key): the original table is
// not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LollyLaw;

public partial class UserEndpoint
{
    private static string Path => string.Empty;

    private static string Tenant => string.Empty;
}
