/*
 * Provides an API client signed in through a browser flow, using the configured shard value, the
 * browser URL invoker and a wait delay, with the agent's logger passed along.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.HubSpot.Agents
{
	internal class BrowserAuthenticationAgent :
		AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_Browser Authorization_Browser
		{ protected get; init; }
		public required Authorization_Shard<Shard> Authorization_Shard
		{ protected get; init; }

		/// <summary>
		/// A single placeholder object is the only context, so the context carries no data and
		/// GetClientAsync ignores it.
		/// </summary>
		protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
			=> new object[] { new object() }.ToAsyncEnumerable();
		/// <summary>
		/// A null Delay falls back to the engine-wide default before the helper is called.
		/// </summary>
		protected override async Task<ApiClient> GetClientAsync(
			object Context, CancellationToken Token)
			=> await AuthenticationAgentHelpers.BrowserAuthenticationAsync(
				AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay
				?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token);
	}
}
