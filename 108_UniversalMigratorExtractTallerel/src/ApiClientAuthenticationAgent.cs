using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Agent authorizing all <see cref="ApiClient"/> items
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    /// <summary>
    /// The API client authorization
    /// </summary>
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    /// <summary>
    /// Get all possible auth contexts
    /// </summary>
    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) => Authorization_ApiClients.TryGetValues()
        .WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Converts the auth
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
