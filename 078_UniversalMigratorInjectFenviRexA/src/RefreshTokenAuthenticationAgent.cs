/*
 * Builds FenviRex API clients from stored refresh tokens. GetContextsAsync yields every refresh
 * token value as a context, with the given cancellation token applied through
 * WithGracefulCancellation. GetClientAsync turns one such context into an ApiClient.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class RefreshTokenAuthenticationAgent
        : AuthenticationAgentBase
        <
            string,
            ApiClient,
            Include_All,
            NoAgentArgs
        >
    {
        public required Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }

        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

        protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
            => Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        /// <summary>
        /// Each refresh runs against the configured shard value and logs through the agent logger.
        /// </summary>
        protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
            => await AuthenticationAgentHelpers.RefreshTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token);

    }
}
