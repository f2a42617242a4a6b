using System.Collections.Concurrent;
using System.Collections.Immutable;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using NetCoreForce.Client;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// A client is returned only after a current-user call succeeds against the given instance and
	/// token; any failure is logged and gives null.
	/// </summary>
	public static async Task<ApiClient> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, ApiClientBaseUris InstanceUris, ApiClientBaseToken AccessToken, CancellationToken Token)
	{
		ApiClient ret = null!;
		if (Shard != null && InstanceUris?.MyUri.IsNotBlank() == true && AccessToken?.ApiToken.IsNotBlank() == true)
		{
			try
			{
				var Client = new ApiClient(Shard, InstanceUris, AccessToken);
				if (await Client.User.GetCurrentUserAsync(Token).DefaultAwait() is UserJson)
					ret = Client;
			}
			catch (Exception ex)
			{
				Logger?.Error(ex);
			}
		}
		return ret;
	}

	/// <summary>
	/// Exchanges the user's credentials for a token through the shard's registered application, then
	/// checks it as an access token. Null when the shard has no application, a credential is blank,
	/// or no token comes back.
	/// </summary>
	public static async Task<ApiClient> UserAuthenticationAsync(ILogger Logger, Shard Shard, string UserName, string Password, CancellationToken Token)
	{
		ApiClient ret = null!;
		if (GlobalApplications.UniversalMigrator.ForShard(Shard) is { } App && UserName.IsNotBlank() && Password.IsNotBlank())
		{
			using var AuthClient = new AuthenticationClient();
			await AuthClient.UsernamePasswordAsync(App.Key, App.Secret, UserName, Password, Shard.TokenUri()).DefaultAwait();
			if (AuthClient.AccessInfo?.InstanceUrl is { } InstanceUrl && AuthClient.AccessInfo?.AccessToken is { } AccessToken && AccessToken.IsNotBlank())
			{
				ret = await AccessTokenAuthenticationAsync(Logger, Shard,
					new ApiClientBaseUris { MyUri = InstanceUrl },
					new ApiClientBaseToken { ApiToken = AccessToken }, Token).DefaultAwait();
			}
		}
		return ret;
	}

	/// <summary>
	/// Asks the user to sign in through the browser and waits up to Delay for the answer. Null when
	/// the shard has no application or nothing arrives in time.
	/// </summary>
	public static async Task<ApiClient> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient ret = null!;
		var AppGroup = GlobalApplications.UniversalMigrator;
		if (AppGroup.ForShard(Shard) is { } App)
		{
			Logger?.BotClickerAuthentication_Launched();
			var Service = new AuthenticationQueue(Logger!, AppGroup.Applications);
			await Service.TryStartHostAsync().DefaultAwait();
			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();
				var DelayTask = Delay.DelayAsync(Token);
				CompleteTask = Task.Run(() => Service.AcceptOneAsync());
				await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
			}
			finally
			{
				await Service.StopHostAsync().DefaultAwait();
			}
			ret = (await CompleteTask.DefaultAwait())!;
		}
		return ret;
	}
}

/// <summary>
/// Serves the browser sign-in: builds the authorization address (token flow) and turns the
/// returned access token and instance address into a checked client.
/// </summary>
public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger Logger, ImmutableArray<Application> Apps)
	{
		this.Logger = Logger;
		this.Apps = Apps;
	}

	protected ImmutableArray<Application> Apps { get; }

	/// <summary>
	/// The random request id of each sign-in handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	/// <summary>
	/// The state carries the local address the sign-in is handed back to, the key of the
	/// application that asked for it and a random id of this sign-in.
	/// </summary>
	public override Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var State = new AuthenticationQueueState { Redirect_To = HostUri, Key = Application.Key, Request = $"{Guid.NewGuid()}" };
		Requests[State.Request] = Application;
		return Task.FromResult(AuthorizationUrl.ForApplication(Application, ApiClientBaseSerializers.Default.Serialize(State)));
	}

	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		var State = arg.State is { } Text ? ApiClientBaseSerializers.Default.Deserialize<AuthenticationQueueState>(Text) : null;
		var AccessToken = arg.QueryValues["access_token"].FirstOrDefault();
		var InstanceUrl = arg.QueryValues["instance_url"].FirstOrDefault();
		if (State is not null && State.Request is { } Request && Requests.TryRemove(Request, out _) && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App && AccessToken.IsNotBlank() && InstanceUrl.IsNotBlank())
		{
			ret = await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(Logger, App.Shard,
				new ApiClientBaseUris { MyUri = InstanceUrl! },
				new ApiClientBaseToken { ApiToken = AccessToken! },
				default).DefaultAwait();
		}
		return ret;
	}
}

public record AuthenticationQueueState : DisplayRecord
{
	public string Redirect_To { get; init; } = "";
	public string Key { get; init; } = "";
	public string Request { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Redirect_To).Data.Add(Key);
}

internal static class GlobalApplications
{
	/// <summary>
	/// The connected apps registered for this system (their keys, secrets, shards and redirect
	/// addresses) are not in this repository, so none is listed: a sign-in through the browser or
	/// with user credentials finds no application and gives no client.
	/// </summary>
	public static GlobalApplication UniversalMigrator { get; } = new GlobalApplication { Name = nameof(UniversalMigrator) };
}
