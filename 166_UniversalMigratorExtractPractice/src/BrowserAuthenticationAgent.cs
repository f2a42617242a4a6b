/*
 * Authenticates interactively through a browser. A single placeholder context is produced, so one
 * client is obtained. Building it hands the logger, shard, URL invoker and delay to a shared
 * helper that performs the browser sign-in.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Shard<Shard>      Authorization_Shard   { protected get; init; }
	public required Authorization_Browser           Authorization_Browser { protected get; init; }

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		// The object's only role is to make the sequence contain exactly one item; its contents
		// are never read.
		return new[] { new object() }
			.ToAsyncEnumerable();
	}
	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		return await AuthenticationAgentHelpers
			.BrowserAuthenticationAsync(AgentLogger,
				Shard: Authorization_Shard.Value,
				UrlInvoker: Authorization_Browser.UrlInvoker,
				Delay: Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
				Token)
			.DefaultAwait();
	}
}
