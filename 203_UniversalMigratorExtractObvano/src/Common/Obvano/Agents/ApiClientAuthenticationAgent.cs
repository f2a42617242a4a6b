/*
 * Feeds the clients listed in Authorization_ApiClients into the sign-in phase, where each client
 * serves as its own context.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Agents;

/// <summary>
/// Supplies ready-made clients; each is used as it is.
/// </summary>
public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>
		Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// Returns the context itself and sends no sign-in request.
	/// </summary>
	protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
