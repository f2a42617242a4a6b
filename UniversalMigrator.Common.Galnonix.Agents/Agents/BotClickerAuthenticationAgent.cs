using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Galnonix.Agents;

/// <summary>
/// Runs one browser sign-in when the bot clicker is enabled.
/// </summary>
public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object?, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override bool IsEnabled()
		=> Authorization_BotClicker.IsEnabled();

	/// <summary>
	/// A single placeholder context, so exactly one sign-in is tried.
	/// </summary>
	protected override IAsyncEnumerable<object?> GetContextsAsync(CancellationToken Token)
		=> new object?[] { new object() }.ToAsyncEnumerable();

	/// <summary>
	/// Uses the configured delay, or the engine default when none is set. The browser profile path
	/// comes from the cache path setting.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(object? Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
