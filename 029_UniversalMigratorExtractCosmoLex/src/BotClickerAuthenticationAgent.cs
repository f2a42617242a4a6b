/*
 * Obtains one API client by driving a bot-clicker sign-in against the configured shard.
 * GetContextsAsync yields a single placeholder context, and GetClientAsync ignores it and runs the
 * shared helper with the shard, cache path and delay settings.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // The object carries no data and only gives the base agent one context to work with.
        var contexts = new[] { new object() };

        return contexts.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        // When no bot-clicker delay is configured, the engine's default browser delay is used.
        return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token);
    }
}
