/*
 * Binds the generic client-info results to this connector's user and client types, and can be
 * built from a generic results instance.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;

#nullable enable

namespace UniversalMigrator.Common.Valravik.Agents;

public record ApiClientInfoResults : ApiClientInfoResults<UserGetJson, ApiClient>
{
    public ApiClientInfoResults() {}

    /// <summary>
    /// Takes every property from the given results, so both instances refer to the same collections
    /// and defaults.
    /// </summary>
    public ApiClientInfoResults(ApiClientInfoResults<UserGetJson, ApiClient> Results)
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
