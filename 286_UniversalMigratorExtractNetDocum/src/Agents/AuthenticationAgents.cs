using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

// The sign-in and cabinet agents that the engine lists, as the inject module has them: each turns
// its settings into clients through the common NetDocuments helpers.

/// <summary>
/// The configured API clients, as they are.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}

/// <summary>
/// One client per access token of the settings, on the configured shard.
/// </summary>
internal class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, AgentBaseArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
		=> Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(string? Context, CancellationToken Token)
		=> Authorization_Shard.Value is { } Shard && AuthResponseJsons.FromAccessToken(Context!, DateTimeOffset.Now) is { } Grant
			? await ApiClient.FromTokenAsync(Shard, Grant, Token).DefaultAwait()
			: null;
}

/// <summary>
/// One sign-in in the browser.
/// </summary>
internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, AgentBaseArgs>
{
	public required Authorization_Browser Authorization_Browser { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override async IAsyncEnumerable<object> GetContextsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		await Task.CompletedTask;
		yield return new object();
	}

	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).ConfigureAwait(false);
}

/// <summary>
/// One sign-in through the bot clicker.
/// </summary>
internal class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, AgentBaseArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override async IAsyncEnumerable<object> GetContextsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		await Task.CompletedTask;
		yield return new object();
	}

	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? Engine.MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).ConfigureAwait(false);
}

/// <summary>
/// One client per user account of the settings, signed in with its name and password.
/// </summary>
internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Users Authorization_Users { protected get; init; }

	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
		=> Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
		=> await AuthenticationAgentHelpers.UserAuthenticationAsync(Context.UserName, Context.Password, Token).ConfigureAwait(false);
}

/// <summary>
/// The cabinet of the settings (Authorization_Cabinet).
/// </summary>
internal record CabinetResolverAgentOptions : ScopeResolverAgentOptionsBase
{
	public CabinetResolverAgentOptions()
	{
	}

	public CabinetResolverAgentOptions(MigrationEngineOptions Options) : this() => CabinetId = Options.Authorization_Cabinet;
}

/// <summary>
/// Resolves the cabinet with the clients that the sign-in agents gave.
/// </summary>
internal class CabinetResolverAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ScopeResolverAgentBase<CabinetResolverAgentOptions>(ApiClientResults);
