/*
 * Fixes the generic API client info results to Graph directory objects and ApiClient, and adds a
 * constructor that fills this record from a generic result.
 */
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<DirectoryObject, ApiClient>
{
    public ApiClientInfoResults()
    {
    }

    /// <summary>
    /// Turns a result typed as the generic base into this Graph-specific record by assigning each
    /// listed property from it.
    /// </summary>
    public ApiClientInfoResults(
        UniversalMigrator.Agents.ApiClientInfoResults<DirectoryObject, ApiClient> Results
        )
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
