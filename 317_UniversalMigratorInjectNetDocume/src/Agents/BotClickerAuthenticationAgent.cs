/*
 * Authenticates a single client through the shared bot-clicker helper. It passes the configured
 * shard, a cache path built from the URL-invoker cache-path setting, and the bot-clicker delay,
 * which falls back to the engine's default browser delay when unset. One placeholder context is
 * yielded, so there is exactly one context to authenticate.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// Bot Clicker Authentication Agent
/// </summary>
internal class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, AgentBaseArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }


    protected override async IAsyncEnumerable<object> GetContextsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // Awaits a completed task only so the method can be an async iterator. It yields at once,
        // with no real asynchronous work.
        await Task.CompletedTask;
        yield return new object();
    }


    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    => await Common.NetDocuments.Agents.AuthenticationAgentHelpers.BotClickerAuthenticationAsync(this.AgentLogger, Authorization_Shard.Value, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? UniversalMigrator.Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).ConfigureAwait(false);
}
