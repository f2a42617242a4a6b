/*
 * Cvent-bound record of API client lookup results, carrying the generic result's client lists,
 * maps in both directions and defaults.
 */
namespace UniversalMigrator.Common.Cvent.Agents;

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<
    UniversalMigrator.Connectivity.Cvent.CurrentUserJson, UniversalMigrator.Connectivity.Cvent.ApiClient>
{
    public ApiClientInfoResults() : base() { }

    /// <summary>
    /// Copies each property from a generic result so it can be passed where the Cvent-specific type
    /// is expected, such as ValidateAsync.
    /// </summary>
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<
        UniversalMigrator.Connectivity.Cvent.CurrentUserJson, UniversalMigrator.Connectivity.Cvent.ApiClient> Results)
    {
        ApiClients = Results.ApiClients;
        ByClient = Results.ByClient;
        ByUser = Results.ByUser;
        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;
        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }
}
