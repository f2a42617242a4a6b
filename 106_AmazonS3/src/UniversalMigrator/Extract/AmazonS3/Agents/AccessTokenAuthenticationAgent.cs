using Amazon;
using Framework;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.AmazonS3.Agents;
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Extract.AmazonS3.Agents
{
    /// <summary>
    /// <see cref="AuthenticationAgentBase{AccessTokenJson, ApiClient, Include_All, NoAgentArgs}"/> (access token); consumes command-line options.
    /// </summary>
    /// <remarks>Initializes a new <see cref="AccessTokenAuthenticationAgent"/>.</remarks>
    class AccessTokenAuthenticationAgent() : AuthenticationAgentBase<AccessTokenJson, ApiClient, Include_All, NoAgentArgs>
    {
        private Authorization_AccessTokens<AccessTokenJson> _Authorization_AccessTokens;
        /// <summary>
        /// Gets the <see cref="Authorization_Value"/> for <see cref="AccessTokenAuthenticationAgent"/>.
        /// </summary>
        public required Authorization_AccessTokens<AccessTokenJson> Authorization_AccessTokens
        {
            // Only the agent and its subclasses can read the tokens. The framework fills them in
            // through the required init.
            protected get { return _Authorization_AccessTokens; }
            init { _Authorization_AccessTokens = value; }
        }

        /// <summary>
        /// Gets the shard <see cref="Authorization_Value"/> for <see cref="AccessTokenAuthenticationAgent"/>.
        /// </summary>
        public required Authorization_Shard<RegionEndpoint> Authorization_Shard { protected get; init; }

        /// <summary>
        /// Gets the authentication contexts.
        /// </summary>
        /// <param name="Token">A <see cref="CancellationToken"/>.</param>
        /// <returns>The authentication contexts.</returns>
        protected override IAsyncEnumerable<AccessTokenJson> GetContextsAsync(CancellationToken Token)
        {
            // Yields one authentication context per configured access token, in the order
            // TryGetValues returns them. The token bounds how far the enumeration runs.
            return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        /// <summary>
        /// Gets the client.
        /// </summary>
        /// <param name="Context">The context.</param>
        /// <param name="Token">The <see cref="CancellationToken"/>.</param>
        /// <returns>A task representing the operation.</returns>
        protected override async Task<ApiClient> GetClientAsync(AccessTokenJson Context, CancellationToken Token)
        {
            // Every access token authenticates against the same Authorization_Shard region, so
            // tokens from different regions need separate runs.
            return await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
        }
    }
}
