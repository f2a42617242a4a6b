/*
 * Supplies already-built API clients as authentication contexts. Each client in the
 * Authorization_ApiClients setting is listed as a context, and GetClientAsync hands it back
 * unchanged, so no sign-in or token check happens here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using System.Threading;

namespace UniversalMigrator.Common.Box.Agents {
	public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs> {
		public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { init; protected get; }

		protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) {
			return this.Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
		}
		/// <summary>
		/// Marked async with no await, so the context is just wrapped in a completed task.
		/// </summary>
		protected async override Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token) {
			return Context;
		}
	}
}
