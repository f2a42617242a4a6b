/*
 * Treats every API client listed in the options as already signed in. The contexts are the listed
 * clients, and each context is returned as its own client with no further sign-in step.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cvent;

#nullable enable

namespace UniversalMigrator.Extract.Cvent.Agents
{
	/// <summary>
	/// Passes the clients given in the options through as signed in.
	/// </summary>
	class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

		protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
			=> Authorization_ApiClients.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();

		/// <summary>
		/// Hands back the context itself and awaits nothing.
		/// </summary>
		protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
	}
}
