/*
 * Supplies already-configured API clients to the authentication base. Each value from the
 * ApiClients setting becomes one context. That same object is then returned as the client, with no
 * further sign-in step.
 */
namespace UniversalMigrator.Common.ClioGrow.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<UniversalMigrator.Connectivity.ClioGrow.ApiClient, UniversalMigrator.Connectivity.ClioGrow.ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<UniversalMigrator.Connectivity.ClioGrow.ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<UniversalMigrator.Connectivity.ClioGrow.ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// The token is ignored. The method contains no awaits, so it completes synchronously with the
	/// context itself.
	/// </summary>
	protected override async Task<UniversalMigrator.Connectivity.ClioGrow.ApiClient> GetClientAsync(UniversalMigrator.Connectivity.ClioGrow.ApiClient Context, CancellationToken Token)
		=> Context;
}
