/*
 * Pelvato-specific results record; the copying constructor takes the client list, lookups and
 * defaults from a generic result so it can be passed on as this concrete type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<PersonJson, ApiClient>,
    IEquatable<ApiClientInfoResults>
{
    public ApiClientInfoResults()
    {
    }

    public ApiClientInfoResults(ApiClientInfoResults<PersonJson, ApiClient> Results)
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
