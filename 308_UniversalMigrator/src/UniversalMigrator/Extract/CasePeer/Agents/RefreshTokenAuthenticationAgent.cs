/*
 * Turns configured refresh tokens into CasePeer API clients: GetContextsAsync yields each token
 * from Authorization_RefreshTokens and stops quietly on cancellation, and GetClientAsync exchanges
 * one token for an ApiClient on the configured shard.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_RefreshTokens Authorization_RefreshTokens
    {
        protected get; init;
    }

    public required Authorization_Shard<Shard> Authorization_Shard
    {
        protected get; init;
    }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
    {
        // Each refresh token is authenticated against the same shard value from
        // Authorization_Shard.
        return await AuthenticationAgentHelpers.RefreshTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token);
    }
}
