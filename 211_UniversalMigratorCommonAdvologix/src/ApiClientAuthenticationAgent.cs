/*
 * Passes ready-made Advologix API clients through the authentication pipeline: the configured
 * clients are streamed as contexts, and each is returned as its own client without any login step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Linq.Expressions;
using UniversalMigrator;
using UniversalMigrator.Agents;
using Framework;

namespace UniversalMigrator.Common.Advologix.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<
	Connectivity.Advologix.ApiClient,
	Connectivity.Advologix.ApiClient,
	Include_All,
	NoAgentArgs>
{
	#region Public Properties

	public required Authorization_ApiClients<Connectivity.Advologix.ApiClient> Authorization_ApiClients { protected get; init; }

	#endregion

	protected override IAsyncEnumerable<Connectivity.Advologix.ApiClient> GetContextsAsync(CancellationToken Token)
	{
		return
			Authorization_ApiClients.
			TryGetValues().
			WithGracefulCancellation(Token).
			ToAsyncEnumerable();
	}

	protected override async Task<Connectivity.Advologix.ApiClient> GetClientAsync(Connectivity.Advologix.ApiClient Context, CancellationToken Token)
	{
		// No request or check happens here; the configured client object is handed back unchanged
		// as the authenticated client.
		return
			Context;
	}
}
