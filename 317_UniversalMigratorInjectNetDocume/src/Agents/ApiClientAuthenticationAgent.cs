/*
 * Supplies already-configured API clients as authentication results. Each client in the API-client
 * authorization setting becomes a context, and the client for that context is the context itself.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// API Client Authentication Agent
/// <para>
/// Providers - API Clients
/// </para>
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }


    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();


    /// <summary>
    /// No sign-in call is made here, so the method completes synchronously despite being async.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        => Context;
}
