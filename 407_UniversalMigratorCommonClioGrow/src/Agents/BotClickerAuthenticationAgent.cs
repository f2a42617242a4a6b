/*
 * Authenticates to Clio Grow through a single browser-driven sign-in. One placeholder context
 * triggers one call to the bot-clicker helper. That helper receives the shard, the URL invoker
 * cache path and a click delay.
 */
namespace UniversalMigrator.Common.ClioGrow.Agents;

public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, UniversalMigrator.Connectivity.ClioGrow.ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
	public required Authorization_Shard<UniversalMigrator.Connectivity.ClioGrow.Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// A single dummy object yields exactly one context, so GetClientAsync runs once. The context
	/// carries no data and is not read there.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
		=> new object[] { new object() }.ToAsyncEnumerable();

	/// <summary>
	/// The configured delay is used when it is set; when it is null, the engine's default browser
	/// delay applies.
	/// </summary>
	protected override async Task<UniversalMigrator.Connectivity.ClioGrow.ApiClient> GetClientAsync(object Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
