/*
 * Authentication agent that runs only when the bot clicker option is enabled and produces one API
 * client by passing the configured shard, cache path and delay to a shared bot clicker login
 * helper.
 */
using Microsoft.Playwright;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Text.Encodings.Web;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.EBillity.Agents
{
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
            // A single placeholder context means client creation is attempted once; GetClientAsync
            // does not read the object.
            return new[] { new object() }
                .ToAsyncEnumerable();
        }

        protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
        {
            var Shard = Authorization_Shard.Value;
            var CachePath = Authorization_UrlInvoker_CachePath.TryJoinPath(null);
            // An unset delay falls back to the engine's default browser delay.
            var Delay = Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay;
            return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Shard, CachePath, Delay, Token);
        }
    }
}
