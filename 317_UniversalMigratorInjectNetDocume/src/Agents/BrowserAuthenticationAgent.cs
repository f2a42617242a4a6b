/*
 * Authenticates a single client through the shared browser helper. It passes the configured shard,
 * the browser setting's URL invoker, and a delay that falls back to the engine's default browser
 * delay when none is set.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// Browser Authentication Agent
/// </summary>
internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, AgentBaseArgs>
{
    public required Authorization_Browser Authorization_Browser { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }


    protected override async IAsyncEnumerable<object> GetContextsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // Yields one placeholder object. The context carries no data and only gives the base class
        // a single context to hand to GetClientAsync.
        await Task.CompletedTask;
        yield return new object();
    }


    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    => await Common.NetDocuments.Agents.AuthenticationAgentHelpers.BrowserAuthenticationAsync(this.AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? UniversalMigrator.Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).ConfigureAwait(false);
}
