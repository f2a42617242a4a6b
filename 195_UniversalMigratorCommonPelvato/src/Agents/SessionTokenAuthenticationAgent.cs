/*
 * Builds API clients from stored session tokens. Each configured token becomes one context, and
 * GetClientAsync turns it into a client bound to the configured shard.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents;

public class SessionTokenAuthenticationAgent : AuthenticationAgentBase<
    ApiClientToken,
    ApiClient,
    Include_All,
    NoAgentArgs>
{
    public required Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
    {
        // Tokens come from TryGetValues and are tied to Token through WithGracefulCancellation
        // before being exposed asynchronously.
        return Authorization_SessionTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
    {
        // Every token shares one shard value. The client is created by FromSessionTokenAsync
        // rather than being the token itself.
        return await ApiClient.FromSessionTokenAsync(Authorization_Shard.Value, Context, Token).DefaultAwait();
    }
}
