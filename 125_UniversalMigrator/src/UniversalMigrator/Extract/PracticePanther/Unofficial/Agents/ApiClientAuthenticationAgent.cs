/*
 * Authentication agent that treats each configured API client as both the context and the client.
 * Contexts come from Authorization_ApiClients, wrapped with WithGracefulCancellation on the token.
 * GetClientAsync then hands each context back unchanged, without signing in.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <summary>
/// Authentication agent, which provides the configured API clients as they are.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<
    ApiClient, ApiClient,
    Include_All, NoAgentArgs>
{

    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    /// <summary>
    /// Declared async but never awaits, so it completes immediately with the same instance; the
    /// token is not consulted.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        return Context;
    }
}
