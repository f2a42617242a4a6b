/*
 * Authenticates with access tokens against one configured shard and produces one client per token.
 * Each configured token string becomes a context that is turned into a SQLite-cached API client
 * through AuthenticationAgentHelpers. A blank token or a failed login yields null rather than an
 * exception.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class AccessTokenAuthenticationAgent
        : AuthenticationAgentBase<String, CachedApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

        /// <summary>
        /// The token strings are the contexts. Each one drives its own GetClientAsync call, which
        /// stops early when the token is cancelled.
        /// </summary>
        protected override IAsyncEnumerable<String> GetContextsAsync(CancellationToken Token) => Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

        /// <summary>
        /// The same shard is used for every token. Only the token differs between calls.
        /// </summary>
        protected override async Task<CachedApiClient> GetClientAsync(String Context, CancellationToken Token) => await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
    }
}
