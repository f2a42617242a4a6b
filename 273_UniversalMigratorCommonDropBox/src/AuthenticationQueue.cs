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
	/// The state carries the local address the proxy hands the sign-in on to, and the key of the
	/// application that asked for it.
	/// </summary>
	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var State = new AuthenticationQueueState
		{
			Redirect_To = HostUri,
			Key = Application.Key,
		};
		return AuthorizationUrl.ForApplication(Application, ConfiguredJsonSerializers.Default.Serialize(State));
	}

	/// <summary>
	/// Gives null when the state does not parse, no code came back, or no application has the key.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		var State = ConfiguredJsonSerializers.Default.Deserialize<AuthenticationQueueState>(arg.State);
		if (State is not null && arg.Code is { } Code && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App)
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

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Redirect_To).Data.Add(Key);
}
