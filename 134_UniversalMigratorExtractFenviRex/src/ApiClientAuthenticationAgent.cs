using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.FenviRex;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Represents a queries and processes FenviRex API clients as agents from the data storage context.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	/// <summary>
	/// The client ids authorization value.
	/// </summary>
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
	{
		protected get; init;
	}

	/// <summary>
	/// Returns the authorization contexts queried by this authentication agent.
	/// </summary>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// An asynchronous enumerable of contexts corresponding to authorization instances.
	/// </returns>
	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
	{
		// Each configured API client becomes one context; cancellation ends the sequence instead
		// of throwing.
		return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
	}

	/// <summary>
	/// Returns the authenticated API client for the given context.
	/// </summary>
	/// <param name="Context">
	/// The context for which to retrieve the authenticated API client.
	/// </param>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// The authenticated API client.
	/// </returns>
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
	{
		// The configured client is already authenticated, so it is returned unchanged.
		return Context;
	}
}
