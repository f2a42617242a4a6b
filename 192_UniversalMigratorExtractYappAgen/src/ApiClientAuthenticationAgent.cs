/*
 * Reads the API clients in Authorization_ApiClients as the sign-in contexts, then returns each
 * context as its signed-in client, so this agent makes no request of its own.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Yapp;

namespace UniversalMigrator.Extract.Yapp.Agents;

/// <summary>
/// Passes the clients given in the options through as signed in.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients.TryGetValues()
        .WithGracefulCancellation(Token)
        .ToAsyncEnumerable();

    /// <summary>
    /// The context already is a client, so it is handed back unchanged.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
