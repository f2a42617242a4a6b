/*
 * Supplies an authentication agent whose contexts are configured access token strings. Each token
 * is turned into an ApiClient by ApiClient.FromAccessTokenAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Agents;


public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
    {
        // Token values are read with cancellation applied, then wrapped as an async sequence for
        // the base class.
        return Authorization_AccessTokens
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
    {
        // Every token is resolved against Shards.NA; no other shard is tried.
        return await ApiClient.FromAccessTokenAsync(Shards.NA, Context, Token);
    }
}
