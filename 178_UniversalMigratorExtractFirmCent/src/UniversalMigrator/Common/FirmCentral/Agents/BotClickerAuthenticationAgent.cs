/*
 * An authentication agent that runs the browser sign-in flow, and only when the bot-clicker
 * authorization option is enabled. It yields a single placeholder context, so the client lookup
 * runs once per use, on the default shard with the cached browser profile path and the configured
 * delay.
 */
using Framework;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Engine;

using static UniversalMigrator.Common.FirmCentral.Agents.AuthenticationAgentHelpers;

namespace UniversalMigrator.Common.FirmCentral.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

    protected override bool IsEnabled() => Authorization_BotClicker.IsEnabled();

    /// <summary>
    /// A single placeholder context means a single sign-in attempt.
    /// </summary>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) => new object[] { new object() }.ToAsyncEnumerable();

    protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
    {
        ILogger Logger = AgentLogger;
        Shard? Shard = Shards.Default;
        // Passes a null path on when no cache path can be joined.
        string? BrowserProfilePath = Authorization_UrlInvoker_CachePath.TryJoinPath(null);
        // Uses the engine's default browser delay when none is configured.
        TimeSpan Delay = Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay;
        ApiClient? ret = await BotClickerAuthenticationAsync(Logger, Shard, BrowserProfilePath, Delay, Token);
        return ret;
    }
}
