/*
 * Builds an ApiClient through browser-based sign-in for the shard held in Authorization_Shard. The
 * base agent is given a single placeholder context, which GetClientAsync never reads. Instead it
 * takes the shard, the URL invoker and the delay from the two required settings and passes them to
 * BrowserAuthenticationAsync.
 */
using System.Net.Http;

using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class BrowserAuthenticationAgent
    : UniversalMigrator.Agents.AuthenticationAgentBase<object, ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
{
    public required UniversalMigrator.Agents.Authorization_Browser Authorization_Browser { protected get; init; }
    public required UniversalMigrator.Agents.Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<object> GetContextsAsync(
        CancellationToken Token)
    {
        // Exactly one context is yielded, and its value carries no data.
        return
            new[]
            {
                new object()
            }
            .ToAsyncEnumerable();
    }
    protected override async Task<ApiClient> GetClientAsync(
        object Context,
        CancellationToken Token)
    {
        var Logger = AgentLogger;
        var Shard = Authorization_Shard.Value;
        var UrlInvoker = Authorization_Browser.UrlInvoker;
        // A null Delay in the browser settings falls back to the engine-wide default.
        var AuthenticationDelay
            = Authorization_Browser.Delay
            ?? Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay;
        var client
            = await UniversalMigrator.Common.Lawmatics.Agents.AuthenticationAgentHelpers
                .BrowserAuthenticationAsync(
                    Logger,
                    Shard,
                    UrlInvoker,
                    AuthenticationDelay,
                    Token)
                .DefaultAwait();

        return client;
    }
}
