using System.Collections.Concurrent;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox;

/// <summary>
/// Serves the browser sign-in: builds the sign-in address and turns the returned code into an API
/// client.
/// </summary>
public class AuthenticationQueue(ILogger Logger, ApplicationHolder<Application> Applications)
	: AuthenticationQueueBase<Application, ApiClient>
{
	protected ILogger Logger { get; } = Logger;

	protected ImmutableArray<Application> Apps { get; } = Applications.Applications;

	/// <summary>
	/// The random request id of each sign-in handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	/// <summary>
	/// The state carries the local address the proxy hands the sign-in on to, the key of the
	/// application that asked for it, and a random id of this sign-in.
	/// </summary>
	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var State = new AuthenticationQueueState
		{
			Redirect_To = HostUri,
			Key = Application.Key,
			Request = $"{Guid.NewGuid()}",
		};
		Requests[State.Request] = Application;
		return AuthorizationUrl.ForApplication(Application, ConfiguredJsonSerializers.Default.Serialize(State));
	}

	/// <summary>
	/// Gives null when the state does not parse or names no sign-in handed out here, no code came
	/// back, or no application has the key.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		var State = ConfiguredJsonSerializers.Default.Deserialize<AuthenticationQueueState>(arg.State);
		if (State is not null && arg.Code is { } Code && State.Request is { } Request && Requests.TryRemove(Request, out _) && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App)
		{
			ret = await ApiClient.FromAuthCodeAsync(App, Code).DefaultAwait();
		}
		return ret;
	}
}

public record AuthenticationQueueState : DisplayRecord
{
	public string Redirect_To { get; init; }
	public string Key { get; init; }
	public string Request { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Redirect_To).Data.Add(Key);
}
