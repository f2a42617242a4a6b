using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Tornedex.Agents;

/// <summary>
/// Takes the API clients the options already hold (signed in by the desktop form) as they are.
/// </summary>
public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}

/// <summary>
/// Signs in through a browser: the user signs in on the service's page and the client is made from
/// the session the page leaves (see <see cref="AuthenticationAgentHelpers"/>).
/// </summary>
public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

	protected override bool IsEnabled() => Authorization_BotClicker.IsEnabled();

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token) => new[] { new object() }.ToAsyncEnumerable();

	protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
	{
		// The sign-in starts at the default shard; the client takes the shard of the page the user
		// ends on. The browser profile is kept in the cache path so a sign-in can be reused.
		var BrowserProfilePath = Authorization_UrlInvoker_CachePath.TryJoinPath(null)!;
		var Delay = Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay;

		return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Shards.Default, BrowserProfilePath, Delay, Token);
	}
}
