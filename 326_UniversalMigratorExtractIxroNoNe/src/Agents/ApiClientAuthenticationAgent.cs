/*
 * Authenticates against the configured API clients, where each API client serves both as the
 * authentication context and as the resulting client.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    /// <summary>
    /// Uses the configured API clients as contexts, applying the cancellation token to the
    /// synchronous sequence before exposing it asynchronously.
    /// </summary>
    protected override IAsyncEnumerable<ApiClient> GetContextsAsync (CancellationToken Token) =>
        Authorization_ApiClients.TryGetValues ().WithGracefulCancellation (Token).ToAsyncEnumerable ();

    /// <summary>
    /// No separate login step happens here: the context itself is returned as the client.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync (ApiClient Context, CancellationToken Token) => await ValueTask.FromResult (Context);
}
