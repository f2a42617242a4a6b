using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Google.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

/// <summary>
/// Provides an <see cref="IAsyncEnumerable{T}"/> that parses <see cref="ApiClient"/> objects and populates the corresponding metadata.
/// </summary>
internal class ApiClientAuthenticationAgent
    : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    /// <summary>
    /// Gets an enumerator of API Clients that the agent should use.
    /// </summary>
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    /// <summary>
    /// Returns an enumerator of distinct context types.
    /// </summary>
    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        // Ready-made clients serve as their own contexts, so no token exchange is needed.
        return Authorization_ApiClients
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();
    }

    /// <summary>
    /// Processes a given context into a client object asynchronously.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        => Context;
}
