/*
 * Signs in to Box interactively through a browser for the configured shard and returns the
 * resulting client to the authentication base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Framework;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Box.Agents
{
	public class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_Browser Authorization_Browser { protected get; init; }

		public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

		/// <summary>
		/// A single placeholder context is enough because the browser flow needs no per-context
		/// input.
		/// </summary>
		protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) =>
			new object[]
			{
				new(),
			}.ToAsyncEnumerable();

		/// <summary>
		/// When no delay is configured, the engine's default browser delay is used.
		/// </summary>
		protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token) =>
			await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).ConfigureAwait(false);
	}
}
