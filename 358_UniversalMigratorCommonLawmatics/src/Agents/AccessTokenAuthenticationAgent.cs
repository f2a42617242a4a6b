/*
 * Authenticates against the API with stored access tokens. Each token supplied by the injected
 * token store becomes one context. For each context, the shared helper builds an ApiClient bound
 * to the injected shard, logging through this agent's logger.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents
{
    public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
    {
        #region Agent Setup

        [Inject]
        public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

        [Inject]
        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

        #endregion

        /// <summary>
        /// Each token yielded here is later passed as the Context argument of GetClientAsync, and
        /// the token sequence is wrapped with the cancellation token.
        /// </summary>
        protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
            => Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

        protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
        {
            return await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token);
        }
    }
}
