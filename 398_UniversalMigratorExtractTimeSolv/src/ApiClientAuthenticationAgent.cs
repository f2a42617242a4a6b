/*
 * Reuses API clients that are already configured instead of signing in. Each configured client is
 * enumerated as a context, and GetClientAsync returns that context unchanged as its own client.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ApiClientAuthenticationAgent
	: AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients
			.TryGetValues<ApiClient>()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();

	protected override Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Task.FromResult(Context);
}
