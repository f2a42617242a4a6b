/*
 * Passes through API clients that are already configured instead of authenticating. Each
 * configured client becomes one context, and GetClientAsync returns that context unchanged, so no
 * network work happens here.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class ApiClientAuthenticationAgent :
	AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_ApiClients
			.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();
	}
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
	{
		return Context;
	}
}
