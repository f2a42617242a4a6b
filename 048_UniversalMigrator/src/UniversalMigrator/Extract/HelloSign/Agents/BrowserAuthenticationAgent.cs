/*
 * Obtains an ApiClient through browser-based authentication for the configured shard. The work is
 * handed to the shared AuthenticationAgentHelpers routine together with the agent's logger and the
 * browser settings.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HelloSign;
using UniversalMigrator.Engine;
using UniversalMigrator.Common.HelloSign.Agents;

namespace UniversalMigrator.Extract.HelloSign.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    required public Authorization_Browser Authorization_Browser { protected get; init; }
    required public Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// A single placeholder object is the only context. It carries no data, and GetClientAsync does
    /// not read it.
    /// </summary>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) => new object[] { new object() }.ToAsyncEnumerable();

    /// <summary>
    /// When Authorization_Browser.Delay is null, the engine's default browser delay is passed
    /// instead.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.BrowserAuthenticationAsync(
            AgentLogger,
            Authorization_Shard.Value,
            Authorization_Browser.UrlInvoker,
            Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
            Token).DefaultAwait();
}
