/*
 * Produces a single M-Files API client through a browser-driven login against the configured
 * shard. It uses a URL invoker cache path and a delay, which falls back to an engine default.
 */
namespace UniversalMigrator.Common.MFiles.Agents;

// Inside the namespace, so that these win over the namespace UniversalMigrator.Connectivity.
using Connectivity = UniversalMigrator.Connectivity.MFiles;
using Helpers = UniversalMigrator.Common.MFiles.AuthenticationAgentHelpers;

public class BotClickerAuthenticationAgent
	: UniversalMigrator.Agents.AuthenticationAgentBase<object, Connectivity.ApiClient, UniversalMigrator.Agents.Include_Any, UniversalMigrator.Agents.NoAgentArgs>
{
	public required UniversalMigrator.Agents.Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required UniversalMigrator.Agents.Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
	public required UniversalMigrator.Agents.Authorization_Shard<Connectivity.Shard> Authorization_Shard { protected get; init; }

	protected override bool IsEnabled()
	{
		// The agent runs only when both the base checks and the bot-clicker setting allow it.
		return base.IsEnabled() && Authorization_BotClicker.IsEnabled();
	}

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
#pragma warning disable VSTHRD003
		// This one empty object carries no data; it only makes GetClientAsync run exactly once for
		// each enumeration.
		return (new[]
		{
			new object(),
		}).ToAsyncEnumerable();
#pragma warning restore VSTHRD003
	}

	protected override async Task<Connectivity.ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		return await Helpers.BotClickerAuthenticationAsync(
			AgentLogger,
			Authorization_Shard.Value,
			Authorization_UrlInvoker_CachePath.TryJoinPath(),
			Authorization_BotClicker.Delay ?? UniversalMigrator.Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token
		)
			.DefaultAwait();
	}
}
