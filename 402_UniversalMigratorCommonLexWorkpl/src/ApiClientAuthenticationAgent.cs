/*
 * Feeds ApiClient instances that already exist in configuration into the authentication base,
 * where each instance serves as both the context and the client.
 */
using System.Collections.Immutable;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>
		Authorization_ApiClients.TryGetValues().AsEnumerable().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// No login happens here: the context is handed back unchanged as the client.
	/// </summary>
	protected override Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) =>
		Task.FromResult(Context);
}
