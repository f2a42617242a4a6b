/*
 * Three agents each enumerate authentication contexts and turn every context into an ApiClient for
 * the shared authentication base. One reuses configured API clients as both context and client.
 * One performs a browser-clicking sign-in from a single placeholder context, using the configured
 * shard, cache path and delay. One signs in each configured user account against the configured
 * shard.
 */
using Framework;
using System.ComponentModel.Composition;
using System.Runtime.Versioning;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

[Export]
[SupportedOSPlatform(nameof(OperatingSystem.Windows))]
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	[Import]
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	/// <summary>
	/// Configured API clients serve as the contexts, and GetClientAsync hands each one back
	/// unchanged as the resulting client.
	/// </summary>
	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_ApiClients.TryGetValues ().WithGracefulCancellation (Token).ToAsyncEnumerable ();
	}

	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
	{
		return Context;
	}
}

[Export]
[SupportedOSPlatform(nameof(OperatingSystem.Windows))]
public class BotClickerAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	[Import]
	public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }

	[Import]
	public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }

	[Import]
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// Yields exactly one placeholder object, so there is one context to authenticate and no
	/// per-item configuration is involved.
	/// </summary>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		return new object[] { new () }.ToAsyncEnumerable ();
	}
	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		ILogger Logger = AgentLogger;
		Shard Shard = Authorization_Shard.Value;
		// The result is nullable, so the helper may receive no executable cache path.
		string? CachePath_Executable = Authorization_UrlInvoker_CachePath.TryJoinPath (null);
		// An unset configured delay falls back to the engine's default browser delay.
		TimeSpan Delay = Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay;
		return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync (Logger, Shard, CachePath_Executable, Delay, Token).DefaultAwait ();
	}
}

[Export]
[SupportedOSPlatform(nameof(OperatingSystem.Windows))]
internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	[Import]
	public required Authorization_Users Authorization_Users { protected get; init; }

	[Import]
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
	{
		return Authorization_Users.TryGetValues ().WithGracefulCancellation (Token).ToAsyncEnumerable ();
	}
	/// <summary>
	/// Uses the account's user name and password with the configured shard, returning the helper's
	/// task directly.
	/// </summary>
	protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
	{
		return AuthenticationAgentHelpers.UserAuthenticationAsync (Context.UserName, Context.Password, Authorization_Shard.Value, Token);
	}
}
