/*
 * Supplies API clients that are already configured: each configured client is both the context
 * enumerated and the client returned for it, unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Extract.AmazonS3.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }
    /// <summary>
    /// No authentication happens here, because the context already is the client.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        return Context;
    }
}
