/*
 * Passes ApiClient instances that are already built through the authentication-agent pipeline.
 * Each configured client is a context, and the client for that context is the same object, so no
 * login happens here.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using Framework;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Connectivity.Vimeo;

namespace UniversalMigrator.Common.Vimeo.Agents
{
	public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
	{
		public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

		protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
			=> Authorization_ApiClients
						.TryGetValues()
						.WithGracefulCancellation(Token)
						.ToAsyncEnumerable();

		/// <summary>
		/// Identity mapping: the context is returned as the client, unchanged.
		/// </summary>
		protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
	}
}
