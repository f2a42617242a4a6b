using System.Text.Json;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.HelloSign;

namespace UniversalMigrator.Common.HelloSign.Agents;

/// <summary>
/// Serves the browser sign-in: builds the authorization address and turns the returned code into an
/// API client, once for each request id handed out here.
/// </summary>
public class AuthenticationQueue(ImmutableArray<Application> Apps) : AuthenticationQueueBase<Application, ApiClient>
{
	/// <summary>
	/// The random request id of each authorization address handed out; a callback is accepted once for
	/// each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	/// <summary>
	/// The state carries the local address the sign-in is handed back to, the key of the application
	/// that asked for it, and a random id of this sign-in.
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

		return Task.FromResult(AuthorizationUrl.ForApplication(Application, ConfiguredJsonSerializers.Default.Serialize(State)));
	}

	/// <summary>
	/// Gives null when the state does not parse or names no request handed out here, no code came
	/// back, or no application has the key.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? Result = null;
		var State = arg.State is { } Text ? ConfiguredJsonSerializers.Default.Deserialize<AuthenticationQueueState>(Text) : null;
		if (State is not null && arg.Code is { } Code
		    && State.Request is { } Request && Requests.TryRemove(Request, out _)
		    && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App)
		{
			Result = await AuthorizationEndpoint.GetApiClientAsync(App, Code, App.RedirectUri).DefaultAwait();
		}
		return Result;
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
