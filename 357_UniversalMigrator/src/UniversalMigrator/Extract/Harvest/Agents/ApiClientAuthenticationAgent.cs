using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Extract.Harvest.Agents;

/// <summary>
/// Yields one context per configured API client; each client is already usable and is passed
/// through unchanged.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient>? Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(ApiClient? Context, CancellationToken Token) => Context;
}
