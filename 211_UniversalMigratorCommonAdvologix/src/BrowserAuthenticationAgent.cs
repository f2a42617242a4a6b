/*
 * Authenticates to Advologix through a browser login driven by the configured URL invoker, using
 * one placeholder context and the configured shard.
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

public class BrowserAuthenticationAgent : AuthenticationAgentBase<
	object,
	Connectivity.Advologix.ApiClient,
	Include_All,
	NoAgentArgs>
{
	#region Public Properties

	public required Authorization_Browser Authorization_Browser { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	#endregion

	/// <summary>
	/// Unlike the bot-clicker agent, IsEnabled is not overridden here, so whether the agent runs is
	/// decided by the base class.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		return new object[]
		{
			new object()
		}.ToAsyncEnumerable();
	}

	protected override async Task<Connectivity.Advologix.ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		// The context is not used; a missing browser delay falls back to the engine's default
		// browser delay.
		return await AuthenticationAgentHelpers.BrowserAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.Value,
			Authorization_Browser.UrlInvoker,
			Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token).DefaultAwait();
	}
}
