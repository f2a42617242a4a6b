using System.Collections.Concurrent;
using System.Collections.Immutable;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents;

/// <summary>
/// Serves the browser sign-in: builds the authorization address (token flow) and turns the
/// returned access token and instance address into a checked API client.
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
	/// application that asked for it, and a random id of this sign-in.
	/// </summary>
	public override Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var State = new AuthenticationQueueState
		{
			Redirect_To = HostUri,
			Key = Application.Key,
			Request = $"{Guid.NewGuid()}",
		};
		Requests[State.Request] = Application;
		return Task.FromResult(AuthorizationUrl.ForApplication(Application, ApiClientBaseSerializers.Default.Serialize(State)));
	}

	/// <summary>
	/// Gives null when the state does not parse or names no sign-in handed out here, no application
	/// has the key, or no token or instance address came back.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		var State = arg.State is { } Text ? ApiClientBaseSerializers.Default.Deserialize<AuthenticationQueueState>(Text) : null;
		var AccessToken = arg.QueryValues["access_token"].FirstOrDefault();
		var InstanceUrl = arg.QueryValues["instance_url"].FirstOrDefault();
		if (State is not null && State.Request is { } Request && Requests.TryRemove(Request, out _) && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App && AccessToken.IsNotBlank() && InstanceUrl.IsNotBlank())
		{
			ret = await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(Logger, App.Shard,
				new ApiClientBaseUris { MyUri = InstanceUrl },
				new ApiClientBaseToken { ApiToken = AccessToken },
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
