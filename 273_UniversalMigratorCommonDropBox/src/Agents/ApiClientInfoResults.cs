/*
 * Fixes the generic results to object users and ApiClient clients, so a generic result can be
 * rewrapped as this concrete record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<object, ApiClient>
{
    public ApiClientInfoResults()
    {
    }

    /// <summary>
    /// Copies the seven listed properties from the given result.
    /// </summary>
    public ApiClientInfoResults(ApiClientInfoResults<object, ApiClient> Results)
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
