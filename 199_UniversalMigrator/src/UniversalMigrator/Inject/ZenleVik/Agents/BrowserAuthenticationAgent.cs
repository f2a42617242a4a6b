/*
 * Supplies one ZenleVik API client obtained through browser sign-in. A single placeholder context
 * is produced, so exactly one client is built.
 */
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Browser Authorization_Browser { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		return new[] { new object() }.ToAsyncEnumerable();
	}

	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		// Signs in against the configured shard through the browser's UrlInvoker; when no delay is
		// configured, the engine's default browser delay is used.
		return await AuthenticationAgentHelpers.ReadWriteBrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value,
			Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
	}
}
