/*
 * Supplies HubSpot API clients that are already built. Each configured ApiClient is its own
 * context and is streamed under the cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;


namespace UniversalMigrator.Extract.HubSpot.Agents;


internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<
	ApiClient,
	ApiClient,
	Include_All,
	NoAgentArgs >
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }


	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(
		CancellationToken Token )
	{
		var Contexts = Authorization_ApiClients.TryGetValues().WithGracefulCancellation( Token ).ToAsyncEnumerable();

		return Contexts;
	}

	protected override async Task<ApiClient> GetClientAsync(
		ApiClient Context,
		CancellationToken Token )
	{
		// No authentication step is needed, so the context is returned as the client.
		return Context;
	}
}
