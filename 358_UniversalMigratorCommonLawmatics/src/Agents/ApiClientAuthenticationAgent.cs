/*
 * Passes through API clients that already exist: the injected ApiClient instances are the contexts
 * themselves. GetClientAsync hands each one back unchanged, so no token exchange or shard lookup
 * happens here.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents
{
    public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
    {
        #region Agent Setup

        [Inject]
        public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

        #endregion

        protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
            => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

        /// <summary>
        /// Nothing is awaited, so the task completes synchronously with the same instance it
        /// received.
        /// </summary>
        protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        {
            return Context; 
        }
    }
}
