/*
 * Produces one API client by browser-driven sign-in when the bot-clicker option is enabled. It
 * offers a single placeholder context. For that context it runs the shared browser helper with the
 * configured shard, a browser profile path from the URL-invoker cache path, and the configured
 * delay or the engine default.
 */
namespace UniversalMigrator.Common.CloudLex.Agents;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using Connectivity.CloudLex;
using Engine;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_Any, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// Both the base checks and the bot-clicker setting must allow the agent to run.
    /// </summary>
    protected override bool IsEnabled() => base.IsEnabled() && Authorization_BotClicker.IsEnabled();

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        // A single dummy object means GetClientAsync is called once per run; the context carries
        // no data.
        return new object[] { new object() }.ToAsyncEnumerable();
    }

    protected async override Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
    {
        // The delay limits how long the browser gets; if the delay ends first, the helper cancels
        // the browser task.
        return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(
            AgentLogger,
            Authorization_Shard.Value,
            Authorization_UrlInvoker_CachePath.TryJoinPath(),
            Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
            Token
        ).DefaultAwait();
    }
}
