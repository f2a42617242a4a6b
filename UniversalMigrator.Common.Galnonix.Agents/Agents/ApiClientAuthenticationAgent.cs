using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Common.Galnonix.Agents;

/// <summary>
/// Passes ready clients through, with no sign-in step.
/// </summary>
public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues()
		.WithGracefulCancellation(Token)
		.ToAsyncEnumerable();

	/// <summary>
	/// Returns the given client as it is.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
		=> Context;
}
