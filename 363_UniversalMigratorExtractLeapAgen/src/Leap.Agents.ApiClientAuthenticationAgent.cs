/*
 * Supplies already-built Leap API clients as authentication contexts: each value from
 * Authorization_ApiClients.TryGetValues becomes a context, and GetClientAsync hands that same
 * client straight back, so no login request is made here.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;

namespace UniversalMigrator.Extract.Leap.Agents;

internal class ApiClientAuthenticationAgent
	:
	AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
	{
		protected get;
		init;
	}
	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients
			.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
		=> Context;
}
