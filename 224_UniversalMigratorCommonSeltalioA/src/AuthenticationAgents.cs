/*
 * Turns configured credentials into API clients for the Seltalio connection, one agent per kind of
 * credential. Each agent lists its contexts in GetContextsAsync (ready clients, access tokens,
 * user accounts or one placeholder for the browser) and turns a single context into an ApiClient
 * in GetClientAsync. All but the first agent do this through AuthenticationAgentHelpers with the
 * configured shard. The required properties must be set when an agent is created, and only the
 * agent and its subclasses can read them.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// Passes through clients that were built elsewhere, with no sign-in step of its own.
/// </summary>
public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>
		Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// Returns the context unchanged, so the client produced is the very object that was
	/// configured; the token is never consulted.
	/// </summary>
	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}

/// <summary>
/// Signs in with ready-made access tokens, one client per token, against the configured shard and
/// instance.
/// </summary>
public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<ApiClientBaseToken, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens<ApiClientBaseToken> Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
	public required Authorization_Scope<ApiClientBaseUris> Authorization_Scope { protected get; init; }

	protected override IAsyncEnumerable<ApiClientBaseToken> GetContextsAsync(CancellationToken Token) =>
		Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// Shard and scope are read with TryGetValue here, whereas the user and browser agents read
	/// Authorization_Shard.Value.
	/// </summary>
	protected override Task<ApiClient> GetClientAsync(ApiClientBaseToken Context, CancellationToken Token) =>
		AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Shard.TryGetValue(), Authorization_Scope.TryGetValue(), Context, Token);
}

/// <summary>
/// Signs in with user name and password, one client per configured account.
/// </summary>
public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Users Authorization_Users { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token) =>
		Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	/// <summary>
	/// Only the account's user name and password go to the helper, together with the shard and the
	/// agent's logger.
	/// </summary>
	protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token) =>
		AuthenticationAgentHelpers.UserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context.UserName, Context.Password, Token);
}

/// <summary>
/// Signs in once through the browser against the configured shard.
/// </summary>
public class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Browser Authorization_Browser { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// A one-element sequence holding a new placeholder object; GetClientAsync never reads the
	/// placeholder's value.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) => new object[] { new() }.ToAsyncEnumerable();

	/// <summary>
	/// When Authorization_Browser.Delay is null, the delay comes from
	/// MigrationEngineOptionDefaults.Authorization_Browser_Delay. Any value that is set, zero
	/// included, is used as given.
	/// </summary>
	protected override Task<ApiClient> GetClientAsync(object Context, CancellationToken Token) =>
		AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker,
			Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token);
}
