/*
 * Gets a single API client through the bot clicker sign-in against the configured shard. This
 * happens only when the bot clicker setting reports itself enabled.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.CenterBase.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override bool IsEnabled()
    {
        return Authorization_BotClicker.IsEnabled();
    }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // A single placeholder context means GetClientAsync is asked for exactly one client; the
        // context object itself is never read.
        return new List<object>() { new object() }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(
            AgentLogger,
            Authorization_Shard.Value,
            Authorization_UrlInvoker_CachePath.TryJoinPath(),
            Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
            Token);
    }
}
