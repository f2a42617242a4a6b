/*
 * Builds a single API client through a bot-clicker authentication flow, using the configured
 * shard, cache path and delay. The agent is enabled only when the bot-clicker setting reports
 * itself enabled.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Tallerel.Agents;
public class BotClickerAuthenticationAgent
	: AuthenticationAgentBase
	<
		object,
		ApiClient,
		Include_All,
		NoAgentArgs
	>
{
	public required Authorization_BotClicker Authorization_BotClicker
	{
		protected get; init;
	}
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath
	{
		protected get; init;
	}
	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get; init;
	}

	protected override bool IsEnabled()
	{
		return Authorization_BotClicker.IsEnabled();
	}
	protected override IAsyncEnumerable<object> GetContextsAsync
	(
		CancellationToken Token
	)
	{
		// The only context is one placeholder object that carries no data, and GetClientAsync
		// ignores it.
		List<object> contexts = [new object()];
		return contexts.ToAsyncEnumerable();
	}
	protected override async Task<ApiClient> GetClientAsync
	(
		object Context,
		CancellationToken Token
	)
	{
		ILogger logger = this.AgentLogger;
		Shard shard = Authorization_Shard.Value;
		string cachePath = Authorization_UrlInvoker_CachePath
			.TryJoinPath(null);
		// Uses the engine's default browser delay when no bot-clicker delay is configured.
		TimeSpan delay = Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults
			.Authorization_Browser_Delay;
		ApiClient client = await AuthenticationAgentHelpers
			.BotClickerAuthenticationAsync
			(
				logger,
				shard,
				cachePath,
				delay,
				Token
			)
			.DefaultAwait()
			;
		return client;
	}
}
