/*
 * Signs in once through an automated browser click-through for the configured shard and produces a
 * single API client. It gets a fixed delay and a cache path from configuration.
 */
using Framework;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Time59.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		// This one dummy object makes the base class call GetClientAsync exactly once. Its value
		// is never read.
		return (new object[] { new object() }).ToAsyncEnumerable();
	}

	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		// If no delay is configured, the engine's default browser delay is used. The joined cache
		// path and the agent logger are passed to the shared helper together with the shard.
		return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay.GetValueOrDefault(MigrationEngineOptionDefaults.Authorization_Browser_Delay), Token);
	}
}
