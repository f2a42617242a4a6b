/*
 * Runs the interactive browser sign-in as an agent when its setting enables it. It yields one
 * placeholder context, so GetClientAsync runs once. That call collects the default shard, a
 * browser profile path from the cache-path setting and a delay. It then passes them to the shared
 * time-limited browser helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Framework;

namespace UniversalMigrator.Common.Dynamics.Agents;

using Connectivity.Dynamics;
using Connectivity.DynamicsBase;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

public class BotClickerAuthenticationAgent
    : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{

    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

    protected override bool IsEnabled() => this.Authorization_BotClicker.IsEnabled();

    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) =>

        new[] { new object() }.ToAsyncEnumerable();
    
    protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
    {

        ILogger Logger = this.AgentLogger;
        Shard Shard = Shards.Default;
        string BrowserProfilePath = this.Authorization_UrlInvoker_CachePath.TryJoinPath(null)!;
        // A delay that is not configured falls back to the engine default.
        TimeSpan Delay = this.Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay;

        return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(Logger, Shard, BrowserProfilePath, Delay, Token);
        
    }

}
