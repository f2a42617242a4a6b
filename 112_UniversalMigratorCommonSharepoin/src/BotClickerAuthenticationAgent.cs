/*
 * Authenticates to SharePoint by having a user sign in through a browser, but only when the
 * bot-clicker setting enables it. GetContextsAsync yields a single placeholder object, because
 * this agent needs no per-context input. GetClientAsync then runs the shared browser sign-in
 * helper against the default shard, using the cache path as the browser profile.
 */
#nullable enable
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public class
BotClickerAuthenticationAgent
:
global::UniversalMigrator.Agents.AuthenticationAgentBase
<
object,
Connectivity.Sharepoint.ApiClient,
global::UniversalMigrator.Agents.Include_All,
global::UniversalMigrator.Agents.NoAgentArgs
>
{
	public required global::UniversalMigrator.Agents.Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required global::UniversalMigrator.Agents.Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

	protected override bool
	IsEnabled()
	{
		// The agent takes part only when this setting reports it enabled, regardless of the other
		// properties.
		return Authorization_BotClicker.IsEnabled();
	}

	protected override global::System.Collections.Generic.IAsyncEnumerable<object>
	GetContextsAsync(global::System.Threading.CancellationToken Token)
	{
		return new object[]
		{
			new object()
		}
		.ToAsyncEnumerable();
	}

	protected override async
	global::System.Threading.Tasks.Task<Connectivity.Sharepoint.ApiClient?>
	GetClientAsync(object Context, global::System.Threading.CancellationToken Token)
	{
		return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync
		(
			AgentLogger,
			Connectivity.Sharepoint.Shards.Default,
			Authorization_UrlInvoker_CachePath.TryJoinPath(),
			Authorization_BotClicker.Delay ?? Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token
		)
		.DefaultAwait();
	}
}
