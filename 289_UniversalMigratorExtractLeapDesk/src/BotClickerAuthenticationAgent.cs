/*
 * Agent that obtains a client through the interactive browser login when the bot-clicker setting
 * is enabled. It offers a single placeholder context, so the login runs once. It passes the joined
 * cache path as the browser profile folder. The time limit is the configured delay, or the engine
 * default when no delay is set.
 */
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LeapDesktop.Agents;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

    protected override bool IsEnabled()
    {
        return this.Authorization_BotClicker.IsEnabled();
    }

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
    {
        return new[]
        { 
            new object ()
        }.ToAsyncEnumerable();
    }

    protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
    {
        ApiClient ret = await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(this.AgentLogger, this.Authorization_UrlInvoker_CachePath.TryJoinPath(null), Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,Token);
        return ret;
    }
}
