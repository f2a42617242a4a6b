/*
 * Authenticates with API clients that are already configured: GetContextsAsync yields each client
 * from Authorization_ApiClients and stops quietly on cancellation, and GetClientAsync returns it
 * unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
    {
        protected get; init;
    }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        // No sign-in step is needed, so a completed task carries the context itself.
        return Task.FromResult(Context);
    }
}
