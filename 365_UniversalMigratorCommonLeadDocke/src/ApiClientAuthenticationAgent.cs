/*
 * Passes already-built LeadDocket API clients through the authentication agent pipeline. The
 * configured clients are enumerated as contexts, and each context is returned unchanged as its
 * client, so no further authentication happens here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Agents
{
    /// <summary>
    /// Works by using an API client.
    /// </summary>
    public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
    {
        /// <summary>
        /// Required argument.
        /// </summary>
        public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        {
            return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        /// <inheritdoc/>
        protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        {
            // The context is already a client, so the same instance is handed back without any
            // request being made.
            return Context;
        }
    }
}
