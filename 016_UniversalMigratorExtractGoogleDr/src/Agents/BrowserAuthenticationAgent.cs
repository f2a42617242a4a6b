/*
 * Builds an ApiClient through an interactive browser sign-in. A single placeholder context is
 * produced, and for it the shared helper receives the logger, the configured shard, the
 * GlobalApplications.ReadOnly setting, the browser's URL invoker and a delay.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Common.Google.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

internal class BrowserAuthenticationAgent :
    UniversalMigrator.Agents.AuthenticationAgentBase<object, ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
{
    public required UniversalMigrator.Agents.Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
    public required UniversalMigrator.Agents.Authorization_Browser Authorization_Browser { protected get; init; }

    /// <summary>
    /// Yields exactly one fresh object as the only context, and GetClientAsync never reads that
    /// value.
    /// </summary>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) =>
        AsyncEnumerable.Empty<object>().Append(new());
    /// <summary>
    /// A null Delay in the browser settings falls back to the engine-wide default delay before the
    /// helper is called.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token) => await
        AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, GlobalApplications.
            ReadOnly, Authorization_Browser.UrlInvoker,
            Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token);
}
