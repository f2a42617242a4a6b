/*
 * Hands ApiClient instances that are already built from the authorization settings to the
 * authentication base class, with each instance used as both context and client.
 */
using System.Linq;
using UniversalMigrator.Agents;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeanLaw;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Common.LeanLaw.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> this.Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token)
		.ToAsyncEnumerable();

	/// <summary>
	/// The context is returned as it is, with no I/O, so the async method completes at once.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
		=> Context;
}
