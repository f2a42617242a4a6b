/*
 * Authenticates with API clients that are already built: each configured client serves as the
 * context and is returned as the resulting client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Agents;

public class ApiClientAuthenticationAgent :
    AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>
        Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Returns the context unchanged, with no token exchange; with no await inside, the task
    /// completes synchronously.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) =>
        Context;
}
