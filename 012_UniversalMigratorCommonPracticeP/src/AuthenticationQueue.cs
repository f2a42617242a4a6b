using System.Collections.Concurrent;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther;

/// <summary>
/// The browser sign-in: the authorization page's state names the local host, the application and a
/// random request id, and the code that comes back is exchanged for a client on the shard given, once
/// for each request id handed out here.
/// </summary>
public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger Logger, Shard Shard, params IEnumerable<Application> Applications)
	{
		this.Logger = Logger;
		this.Shard = Shard;
		Apps = [.. Applications];
	}

	protected Shard Shard { get; }

	protected ImmutableArray<Application> Apps { get; }

	/// <summary>
	/// The random request id of each authorization page handed out; a callback is accepted once for
	/// each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var State = new AuthenticationQueueState
		{
			Redirect_To = HostUri,
			Key = Application.Key,
			Request = $"{Guid.NewGuid()}",
		};
		Requests[State.Request] = Application;
		return AuthorizationUrl.ForApplication(Application, State: ConfiguredJsonSerializers.Default.Serialize(State));
	}

	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? Result = null;
		var State = ConfiguredJsonSerializers.Default.Deserialize<AuthenticationQueueState>(arg.State);
		if (State is not null && arg.Code is { } Code
		    && State.Request is { } Request && Requests.TryRemove(Request, out _)
		    && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App)
		{
			var Token = await App.FromAuthCodeAsync(Code).DefaultAwait();
			Result = await ApiClient.FromApiClientTokenAsync(Shard, Token, default).DefaultAwait();
		}
		return Result;
	}
}

public record AuthenticationQueueState : DisplayRecord
{
	public string Redirect_To { get; init; } = string.Empty;

	public string Key { get; init; } = string.Empty;

	public string Request { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Redirect_To).Data.Add(Key);
}
