/*
 * Authentication agent that runs one browser login when the bot-clicker setting is enabled and
 * hands the resulting ApiClient to the base class. The shard, the browser profile path and the
 * wait time come from the authorization settings. GetClientAsync passes them to
 * AuthenticationAgentHelpers.BotClickerAuthenticationAsync.
 */
using System;
using System.Linq;
using Framework;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using System.Threading.Tasks;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.LeanLaw;
using Microsoft.Playwright;

namespace UniversalMigrator.Common.LeanLaw.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<Object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// When this returns false, the browser is never launched for this agent.
	/// </summary>
	protected override Boolean IsEnabled()
		=> this.Authorization_BotClicker.IsEnabled();

	/// <summary>
	/// The context list holds one bare object, so GetClientAsync runs once per enumeration, and the
	/// object itself is never read.
	/// </summary>
	protected override IAsyncEnumerable<Object> GetContextsAsync(CancellationToken Token)
		=> (new Object[]
		{
			new Object(),
		})
		.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(Object Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BotClickerAuthenticationAsync
		(
			Logger: this.AgentLogger,
			Shard: this.Authorization_Shard.Value,
			BrowserProfilePath: this.Authorization_UrlInvoker_CachePath.TryJoinPath(),
			Delay: this.Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token: Token
		)
		.DefaultAwait();
}
