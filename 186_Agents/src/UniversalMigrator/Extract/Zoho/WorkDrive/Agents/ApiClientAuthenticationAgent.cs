/*
 * Uses ready-made API clients directly as authenticated clients. Each client from the API-client
 * authorization becomes one context, and GetClientAsync hands back that same context without any
 * further call.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Zoho;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// Nothing is awaited, so the returned task completes at once with the given client.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
