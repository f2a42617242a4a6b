/*
 * Supplies LeadDocket API clients built from configured access tokens. Each token value from the
 * access-token argument becomes one context for the base agent. GetClientAsync then turns each
 * context into a client authenticated against the configured shard.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Agents
{
    /// <summary>
    /// Works by authenticating against a access token.
    /// </summary>
    public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
    {
        /// <summary>
        /// Required argument.
        /// </summary>
        public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

        /// <summary>
        /// Required argument.
        /// </summary>
        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
        {
            // The token values are wrapped with cancellation handling and exposed as an async
            // sequence, so the base class can enumerate them like any other context source.
            return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        /// <inheritdoc/>
        protected override Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
        {
            // The same shard value is used for every token; only the context string differs
            // between calls.
            return AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token);
        }
    }
}
