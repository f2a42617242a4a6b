using System;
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
internal class AccessTokenAuthenticationAgent
    : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    /// <summary>
    /// Gets an enumerator of access tokens that the agent should use.
    /// </summary>
    public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }

    /// <summary>
    /// Gets an <see cref="Authorization_Shard"/> containing all configuration data.
    /// </summary>
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// Returns an enumerator of distinct context types.
    /// </summary>
    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
    {
        // Each access token becomes one context; cancellation ends the sequence gracefully instead
        // of throwing mid-enumeration.
        return Authorization_AccessTokens
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();
    }

    /// <summary>
    /// Processes a given context into a client object asynchronously.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token).DefaultAwait();
}
