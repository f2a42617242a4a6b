/*
 * Gets a Vimeo ApiClient through browser authentication for one data-less context. It passes the
 * configured shard, the browser URL invoker and a delay to the shared helper.
 */
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Vimeo.Agents;

public class BrowserAuthenticationAgent :
	AuthenticationAgentBase<
		object,
		UniversalMigrator.Connectivity.Vimeo.ApiClient,
		Include_All,
		NoAgentArgs>
{
	public required Authorization_Browser Authorization_Browser
	{
		protected get;
		init;
	}

	public required Authorization_Shard<global::UniversalMigrator.Connectivity.Vimeo.Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<object> GetContextsAsync (CancellationToken Token)
	=>
	new[] { new object(), }
	.ToAsyncEnumerable();

	/// <summary>
	/// The context is unused. A null Delay in the browser settings falls back to the engine's
	/// default browser-authentication delay.
	/// </summary>
	protected override async Task<UniversalMigrator.Connectivity.Vimeo.ApiClient> GetClientAsync (
		object Context,
		CancellationToken Token)
	=>
	await
	AuthenticationAgentHelpers
	.BrowserAuthenticationAsync (
		AgentLogger,
		Authorization_Shard.Value,
		Authorization_Browser.UrlInvoker,
		Authorization_Browser
		.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
		Token)
	.DefaultAwait ();
}
