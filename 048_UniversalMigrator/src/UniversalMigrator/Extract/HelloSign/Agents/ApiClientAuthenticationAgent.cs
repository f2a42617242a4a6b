/*
 * Feeds the authentication base class ApiClient objects that already exist. The contexts are read
 * from Authorization_ApiClients and streamed with the cancellation token applied.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HelloSign;

namespace UniversalMigrator.Extract.HelloSign.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    required public Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();

    /// <summary>
    /// No authentication step happens here, because the context already is the client and is
    /// returned unchanged.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
