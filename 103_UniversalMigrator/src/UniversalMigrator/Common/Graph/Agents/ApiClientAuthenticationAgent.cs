/*
 * Supplies already-built API clients as authentication contexts, read from the required client
 * authorization, and hands each context back unchanged as its client, so no sign-in happens here.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    required public Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        // The token is passed into the enumeration so that cancellation can stop it.
        return Authorization_ApiClients
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        return Context;
    }
}
