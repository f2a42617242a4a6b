/*
 * Supplies an authentication agent whose contexts are ApiClient instances taken from
 * Authorization_ApiClients, so the context type and the client type are the same.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Agents;


public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();
    }

    /// <summary>
    /// Returns the context unchanged: no token exchange happens, and nothing is awaited.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        return Context;
    }
}
