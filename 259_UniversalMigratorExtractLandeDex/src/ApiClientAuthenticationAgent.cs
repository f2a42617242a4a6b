using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Extract.LandeDex.Agents;

/// <summary>
/// Each context is already a signed-in API client, so the agent hands it through unchanged.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
		=> Context;
}
