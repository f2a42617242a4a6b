/*
 * Builds ApiClients from configured refresh tokens. Each token that TryGetValues returns becomes a
 * string context, and GetClientAsync passes it to the shared helper with the logger, the shard and
 * the GlobalApplications.ReadOnly setting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Google.Agents;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

internal class RefreshTokenAuthenticationAgent :
    UniversalMigrator.Agents.AuthenticationAgentBase<string, ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
{
    public required UniversalMigrator.Agents.Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }
    public required UniversalMigrator.Agents.Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// The token sequence is wrapped with Token through WithGracefulCancellation before it is
    /// turned into an async sequence.
    /// </summary>
    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)=>
        Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    /// <summary>
    /// Context is the refresh token itself and goes to the helper unchanged.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token)=> await
        AuthenticationAgentHelpers.RefreshTokenAuthenticationAsync(AgentLogger, Authorization_Shard.Value,
            GlobalApplications.ReadOnly, Context, Token);
}
