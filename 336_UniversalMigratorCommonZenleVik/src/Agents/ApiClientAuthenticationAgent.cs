/*
 * Passes already-created ZenleVik API clients through unchanged: each configured client is a
 * context and becomes the client itself, so no sign-in happens here.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
	{
		// Marked async but awaits nothing, so the client comes back in a completed task.
		return Context;
	}
}
