/*
 * Authenticates by running one automated browser login, and only when the bot-clicker option is
 * enabled. The profile path, shard and wait limit all come from configuration.
 */
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<Object, ApiClient, Include_Any, NoAgentArgs>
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

	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	protected override Boolean IsEnabled() =>
		base.IsEnabled() && Authorization_BotClicker.IsEnabled();

	protected override IAsyncEnumerable<Object> GetContextsAsync(CancellationToken Token) =>
		(new Object[] { new Object() }).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(Object Context, CancellationToken Token) =>
		await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(
			Logger: base.AgentLogger,
			Shard: Authorization_Shard.Value,
			BrowserProfilePath: Authorization_UrlInvoker_CachePath.TryJoinPath(),
			Delay: Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token
		);
}
