/*
 * Obtains a LeadDocket API client through bot-clicker browser automation, gated by the bot-clicker
 * argument. A single placeholder context is yielded, so GetClientAsync receives exactly one
 * context. That call delegates to the shared bot-clicker helper, passing the URL-invoker cache
 * path and a delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.LeadDocket.Agents
{
    /// <summary>
    /// Works by using bot-clicker.
    /// </summary>
    public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
    {
        /// <summary>
        /// Required argument.
        /// </summary>
        public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

        /// <summary>
        /// Required argument.
        /// </summary>
        public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

        /// <inheritdoc/>
        protected override bool IsEnabled()
        {
            // The agent's enabled state follows the bot-clicker argument alone.
            return Authorization_BotClicker.IsEnabled();
        }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
        {
            // The object carries no data; it exists only so the context sequence has one item.
            return new List<object> { new object { } }.ToAsyncEnumerable();
        }

        /// <inheritdoc/>
        protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
        {
            // No shard is passed here. When Delay is null,
            // MigrationEngineOptionDefaults.Authorization_Browser_Delay is used instead.
            return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, null, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token);
        }
    }
}
