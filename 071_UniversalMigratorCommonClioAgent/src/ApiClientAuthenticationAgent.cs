/*
 * Passes through API clients that are already built, so no login step happens here. The configured
 * clients are the contexts, and each is handed back unchanged as the authenticated client.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class ApiClientAuthenticationAgent
        : AuthenticationAgentBase<CachedApiClient, CachedApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_ApiClients<CachedApiClient> Authorization_ApiClients { protected get; init; }

        protected override IAsyncEnumerable<CachedApiClient> GetContextsAsync(CancellationToken Token) => Authorization_ApiClients.TryGetValues<CachedApiClient>().WithGracefulCancellation(Token).ToAsyncEnumerable();

        /// <summary>
        /// There is no await, so the method completes synchronously. The context object itself is
        /// the result.
        /// </summary>
        protected override async Task<CachedApiClient> GetClientAsync(CachedApiClient Context, CancellationToken Token)
        {
            return Context;
        }
    }
}
