/*
 * Provides three ways to turn the run's settings into API clients for the base sign-in agent. Each
 * agent first lists its contexts, then makes one client from each context. One agent passes the
 * given clients through unchanged, one signs in once for each access token, and one signs in a
 * single time through the browser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Cal.Agents;

/// <summary>
/// Uses the clients handed in as they are; no sign-in is made.
/// </summary>
public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient>? Authorization_ApiClients { protected get; init; }

	/// <summary>
	/// Each client handed in becomes one context, and the sequence stops quietly when the token is
	/// cancelled.
	/// </summary>
	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// The context is the client itself, so it is returned at once and no request is made.
	/// </summary>
	protected override Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
		=> Task.FromResult<ApiClient?>(Context);
}

/// <summary>
/// Signs in once for each access token given, on the shard of the options.
/// </summary>
public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens? Authorization_AccessTokens { protected get; init; }

	public required Authorization_Shard<Shard>? Authorization_Shard { protected get; init; }

	/// <summary>
	/// Each access token is one context, so the number of tokens decides how many sign-ins are
	/// made.
	/// </summary>
	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// When no shard is set, the sign-in goes to Shards.NA.
	/// </summary>
	protected override async Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard?.Value ?? Shards.NA, Context, Token).DefaultAwait();
}

/// <summary>
/// Signs in once through the browser; the delay falls back to the engine default when unset.
/// </summary>
public class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Browser? Authorization_Browser { protected get; init; }

	public required Authorization_Shard<Shard>? Authorization_Shard { protected get; init; }

	/// <summary>
	/// A single placeholder object is the only context, so GetClientAsync runs exactly once.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
		=> new[] { new object() }.ToAsyncEnumerable();

	/// <summary>
	/// The shard falls back to Shards.NA, and the delay falls back to the engine's default when
	/// Authorization_Browser or its Delay is unset.
	/// </summary>
	protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard?.Value ?? Shards.NA, Authorization_Browser?.UrlInvoker!, Authorization_Browser?.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
