/*
 * Runs a single interactive browser login for the configured shard. Exactly one placeholder
 * context is yielded, so each run makes one login attempt. That attempt uses the joined browser
 * profile path and the configured delay, falling back to the engine default when no delay is set.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class BotClickerAuthenticationAgent
        : AuthenticationAgentBase<Object, CachedApiClient, Include_All, NoAgentArgs>
    {
        public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
        public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
        public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

        /// <summary>
        /// The placeholder object carries no data. It only makes the base class call GetClientAsync
        /// exactly once.
        /// </summary>
        protected override IAsyncEnumerable<Object> GetContextsAsync(CancellationToken Token) => new Object[] { new Object() }.ToAsyncEnumerable();

        /// <summary>
        /// The joined cache path serves as the browser profile path. The delay is how long to wait
        /// before the pending login is cancelled.
        /// </summary>
        protected override async Task<CachedApiClient> GetClientAsync(Object Context, CancellationToken Token) => await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(
            AgentLogger,
            Authorization_Shard.Value,
            Authorization_UrlInvoker_CachePath.TryJoinPath(),
            Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
            Token)
            .DefaultAwait()
            ;
    }
}
