using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object?, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Shard<Shard>? Authorization_Shard { protected get; init; }

	public required Authorization_Browser? Authorization_Browser { protected get; init; }

	/// <summary>
	/// A single placeholder context makes the base class run exactly one browser login.
	/// </summary>
	protected override IAsyncEnumerable<object?> GetContextsAsync(CancellationToken Token) => new[] { new object() }.ToAsyncEnumerable();

	/// <summary>
	/// Without a shard the sign-in goes to the service's default one; the delay falls back to the
	/// engine default when unset.
	/// </summary>
	protected override async Task<ApiClient?> GetClientAsync(object? Context, CancellationToken Token) => await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard?.Value ?? Shards.Default, Authorization_Browser?.UrlInvoker, Authorization_Browser?.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
