/*
 * Hands already-built API clients to the authentication base agent. Each configured client becomes
 * a context, and GetClientAsync returns that same object as the client, so no sign-in happens
 * here.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    /// <summary>
    /// The context and client types are both ApiClient, so the context is passed through unchanged.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        return Context;
    }
}
