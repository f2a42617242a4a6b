/*
 * Authenticates through an automated browser clicker. The abstract agent is enabled only when both
 * its base check and the BotClicker setting allow it. It offers exactly one context, so a client
 * is requested once per enumeration. The user variant hands the shard, cache path and delay to the
 * shared helper, with false as its fixed flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.IManageWork.Agents
{
    public abstract class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_Any, NoAgentArgs>
    {
        public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
        public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && Authorization_BotClicker.IsEnabled();
        }

        protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
        {
            // A single new object is the only context, and GetClientAsync ignores it.
            return new object[] { new object() }.ToAsyncEnumerable();
        }
    }

    public class UserBotClickerAuthenticationAgent : BotClickerAuthenticationAgent
    {
        protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
        {
            return await AuthenticationAgentHelpers
                .BotClickerAuthenticationAsync(
                    AgentLogger,
                    Authorization_Shard.Value,
                    false,
                    Authorization_UrlInvoker_CachePath.TryJoinPath(),
                    Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
                    Token
                )
                .DefaultAwait();
        }
    }
}
