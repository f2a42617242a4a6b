/*
 * Passes ready-made ApiClient instances straight through. Each value from Authorization_ApiClients
 * is both the context and the resulting client, so no authentication request is made.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
	internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_ApiClients < ApiClient > ? Authorization_ApiClients { protected get; init; }

		protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
			=> ( Authorization_ApiClients.TryGetValues ( ).WithGracefulCancellation ( Token ) ).ToAsyncEnumerable ( );

		/// <summary>
		/// The context is returned as is; the null-forgiving operator lets Task&lt;ApiClient&gt;
		/// satisfy the Task&lt;ApiClient?&gt; signature.
		/// </summary>
		protected override Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
			=> Task.FromResult ( Context )!;
	}
}
