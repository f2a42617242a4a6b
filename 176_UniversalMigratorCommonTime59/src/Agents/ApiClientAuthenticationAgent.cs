/*
 * Exposes the API clients already held in configuration to the authentication agent base, which
 * treats each one as both its context and its resulting client.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	/// <summary>
	/// Nothing is looked up or created here: the context is handed back unchanged, so this async
	/// method never awaits.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
	{
		return Context;
	}
}
