/*
 * Authenticates through the bot clicker flow, and only when that setting is enabled. A single
 * placeholder context makes GetClientAsync run once. That call passes the configured shard, a
 * cache path and a delay to the shared helper, which produces the client.
 */
using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Pelvato.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<
    object,
    ApiClient,
    Include_All,
    NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// Whether the agent runs depends on the bot clicker setting, not on any list of configured
    /// values.
    /// </summary>
    protected override bool IsEnabled() => Authorization_BotClicker.IsEnabled();

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // The object carries no data; it only gives the sequence exactly one item.
        return new[] { new object() }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(
            AgentLogger,
            Authorization_Shard.Value,
            Authorization_UrlInvoker_CachePath.TryJoinPath((IEnumerable<string>?)null),
            Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
            Token)
            .DefaultAwait();
    }
}
