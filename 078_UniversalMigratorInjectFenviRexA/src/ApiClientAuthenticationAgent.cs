/*
 * Signs in with preconfigured API clients: each client from Authorization_ApiClients becomes one
 * context, and GetClientAsync returns that context as the client, with no further sign-in step.
 */
using Framework;
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Inject.FenviRex.Agents
{
    internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
        {
            protected get;
            init;
        }

        protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
            => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

        /// <summary>
        /// Marked async but awaits nothing, so the context comes back in an already completed task.
        /// </summary>
        protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
            => Context;
    }
}
