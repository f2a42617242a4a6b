using UniversalMigrator.Agents;
using UniversalMigrator.Common.MailChimp.Agents;
using UniversalMigrator.Connectivity.MailChimp;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.MailChimp.Agents;

/// <summary>
/// Signs in once through the browser against the shard's application.
/// </summary>
internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
	public required Authorization_Browser Authorization_Browser { protected get; init; }

	/// <summary>
	/// A single placeholder context makes the base class ask for exactly one client.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
		=> new object[] { new object() }.ToAsyncEnumerable();

	/// <summary>
	/// Without a delay of its own the sign-in waits the engine's default.
	/// </summary>
	protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
