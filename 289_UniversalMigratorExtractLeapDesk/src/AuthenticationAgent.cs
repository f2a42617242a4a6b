/*
 * Two agents that turn configured inputs into API clients: one builds a client from each stored
 * token request, and the other passes through clients that are already built. In both,
 * GetContextsAsync yields the configured values as contexts, and GetClientAsync turns each context
 * into a client.
 */
using Framework;
using Nito.AsyncEx;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<AuthRequest, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_AccessTokens<AuthRequest> Authorization_AccessTokens { protected get; init; }

    protected override IAsyncEnumerable<AuthRequest> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient?> GetClientAsync(AuthRequest Context, CancellationToken Token)
    {
        // Each token request produces a new client through an awaited call, and any exception from
        // that call reaches the caller unhandled.
        ApiClient ret = await ApiClient.FromAuthRequestAsync(Context, Token);
        return ret;
    }
}

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return this.Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        // The context already is a client, so it is returned unchanged with no further work.
        return Context;
    }
}
