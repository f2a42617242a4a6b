/*
 * Authenticates through a browser sign-in. A single placeholder context is enumerated, and its
 * client comes from the shared helper, which is given the configured shard, a browser profile path
 * taken from the URL invoker cache path, and the configured delay.
 */
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.LinkedIn.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // One placeholder object gives exactly one context, so one browser sign-in is attempted.
        return new object[] { new object() }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        var logger = AgentLogger;
        var shard = Authorization_Shard.Value;
        var browserProfilePath = Authorization_UrlInvoker_CachePath.TryJoinPath(null);
        var delay = Authorization_BotClicker.Delay;

        // If no delay is configured, the engine's default browser authorization delay is used.
        return await AuthenticationAgentHelpers
            .BotClickerAuthenticationAsync(logger, shard, browserProfilePath, delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token)
            .DefaultAwait();
    }
}
