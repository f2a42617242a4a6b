/*
 * Authenticates with refresh tokens. GetContextsAsync wraps the values from
 * Authorization_RefreshTokens.TryGetValues with WithGracefulCancellation and turns them into an
 * async stream of strings. Each string then reaches GetClientAsync as its context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

internal class RefreshTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) =>
        Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// The context is the refresh token itself, passed with the logger and shard value to the
    /// shared helper.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(string Context, CancellationToken Token) =>
        await AuthenticationAgentHelpers.ReadWriteRefreshTokenAuthenticationAsync(AgentLogger,
            Authorization_Shard.Value, Context, Token).ConfigureAwait(false);
}
