/*
 * Authenticates with access tokens. Each configured token string becomes a context, and each
 * context is turned into an ApiClient by the shared helper, using the configured browser
 * application and shard.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents
{
    public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
        public required Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application { protected get; init; }

        protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
        {
            // Exposes the configured tokens as an async sequence for the base agent to enumerate,
            // observing Token.
            return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        protected override Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
        {
            // The token string goes in as the Context argument, and the application and shard
            // settings are read through Value on each call.
            return AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Browser_Application.Value, Authorization_Shard.Value, Context, Token);
        }
    }
}
