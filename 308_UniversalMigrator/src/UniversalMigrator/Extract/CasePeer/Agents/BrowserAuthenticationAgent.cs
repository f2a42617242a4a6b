/*
 * Signs in to CasePeer through a browser to obtain a single API client for the configured shard.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Shard<Shard> Authorization_Shard
    {
        protected get; init;
    }

    public required Authorization_Browser Authorization_Browser
    {
        protected get; init;
    }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // A single placeholder context, so exactly one browser sign-in is attempted.
        return new object[] { new() }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        // Uses the configured browser invoker. If no delay is configured, it falls back to the
        // engine default in MigrationEngineOptionDefaults.
        return await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token);
    }
}
