using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Signs in once through a browser flow and yields a read-only client. The delay falls back to the
/// engine default when no delay is configured.
/// </summary>
internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Browser Authorization_Browser { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// A single placeholder context, so exactly one browser sign-in runs per execution.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) =>
		new object[1] { new() }.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token) =>
		await AuthenticationAgentHelpers.ReadOnlyBrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker,
			Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
