/*
 * Authenticates to Advologix through an automated browser login. IsEnabled gates the agent on the
 * bot-clicker settings, and a single placeholder context is produced. GetClientAsync runs the
 * bot-clicker helper with the shard, cache path and delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Connectivity.SalesForceBase;
using Framework;

namespace UniversalMigrator.Common.Advologix.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<
	object,
	Connectivity.Advologix.ApiClient,
	Include_All,
	NoAgentArgs>
{
	#region Public Properties

	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	#endregion

	protected override bool IsEnabled()
	{
		return Authorization_BotClicker.IsEnabled();
	}

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		// One placeholder context, as this login takes no per-item input; GetClientAsync never
		// reads it.
		return new object[]
		{
			new object()
		}.ToAsyncEnumerable();
	}

	protected override async Task<Connectivity.Advologix.ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		// A delay left unset in the bot-clicker settings falls back to the browser default, not a
		// bot-specific one.
		return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.Value,
			Authorization_UrlInvoker_CachePath.TryJoinPath(),
			Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token).DefaultAwait();
	}
}
