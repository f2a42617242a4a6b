using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Common.Harvest.Agents;

/// <summary>
/// Serves the browser sign-in: builds the authorization address and turns the returned code into
/// an API client, once for each random request id handed out here.
/// </summary>
public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger? Logger, ImmutableArray<Application> Apps)
	{
		this.Logger = Logger;
		this.Apps = Apps;
	}

	protected ImmutableArray<Application> Apps { get; }

	/// <summary>
	/// The random request id of each authorization address handed out; a callback is accepted once
	/// for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	/// <summary>
	/// The state carries the local address the sign-in is handed back to, the key of the
	/// application that asked for it, and a random request id.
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

		return Task.FromResult(AuthorizationUrl.ForApplication(Application, State: ConfiguredJsonSerializers.Default.Serialize(State)));
	}

	/// <summary>
	/// Gives null when the state does not parse or names no request handed out here, no code came
	/// back, no application has the key, or the code is not exchanged for an access token.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		var State = arg.State is { } Text ? ConfiguredJsonSerializers.Default.Deserialize<AuthenticationQueueState>(Text) : null;
		if (State is not null && arg.Code is { } Code && State.Request is { } Request && Requests.TryRemove(Request, out _)
		    && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App)
		{
			if (await App.OAuth_Step3Async(Code, App.Key, App.Secret, App.RedirectUri).DefaultAwait() is { } Grant)
			{
				ret = new ApiClient(App.Shard, Grant.Access_Token);
			}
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
