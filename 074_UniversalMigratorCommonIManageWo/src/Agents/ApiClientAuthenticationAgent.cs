/*
 * Supplies ready-made ApiClient instances as authentication contexts, so no login takes place.
 * Each configured client is enumerated as a context and handed back unchanged as the client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents
{
    public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

        protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        {
            return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        {
            // Context already is the client. The method is async only to fit the Task-returning
            // override.
            return Context;
        }
    }
}
