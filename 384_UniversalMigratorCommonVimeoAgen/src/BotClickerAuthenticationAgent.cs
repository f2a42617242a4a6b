/*
 * Gets a Vimeo ApiClient through the bot-clicker authentication helper for a single placeholder
 * context. The shard, the joined cache path and a delay come from the init-only settings, which
 * callers must set.
 */
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Vimeo.Agents;

public class BotClickerAuthenticationAgent :
	AuthenticationAgentBase<
		object,
		UniversalMigrator.Connectivity.Vimeo.ApiClient,
		Include_All,
		NoAgentArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker
	{
		protected get;
		init;
	}

	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath
	{
		protected get;
		init;
	}

	public required Authorization_Shard<global::UniversalMigrator.Connectivity.Vimeo.Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	/// <summary>
	/// Yields exactly one new object, and that context carries no data.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync (CancellationToken Token)
	=>
	new[] { new object(), }
	.ToAsyncEnumerable();

	/// <summary>
	/// The context is ignored. When the bot-clicker settings give no Delay, the engine's default
	/// browser-authentication delay is used instead.
	/// </summary>
	protected override async Task<UniversalMigrator.Connectivity.Vimeo.ApiClient> GetClientAsync (
		object Context,
		CancellationToken Token)
	=>
	await
	AuthenticationAgentHelpers
	.BotClickerAuthenticationAsync (
		AgentLogger,
		Authorization_Shard.Value,
		Authorization_UrlInvoker_CachePath
		.TryJoinPath (),
		Authorization_BotClicker
		.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
		Token)
	.DefaultAwait ();
}
