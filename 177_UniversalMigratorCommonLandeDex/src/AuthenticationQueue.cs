using System.Collections.Concurrent;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex;

/// <summary>
/// Serves the browser sign-in: builds the sign-in address with a PKCE challenge and exchanges the
/// returned code, with that challenge's verifier, for an API client.
/// </summary>
public class AuthenticationQueue(IEnumerable<ApiClientApplication> Applications)
	: AuthenticationQueueBase<ApiClientApplication, ApiClient>
{
	/// <summary>
	/// The token endpoint the code is exchanged at.
	/// </summary>
	public required AuthenticationEndpoint Shard { get; init; }

	protected ImmutableList<ApiClientApplication> Apps { get; } = Applications.ToImmutableList();

	/// <summary>
	/// The verifier of each sign-in address handed out, by the request id in its state; it never
	/// leaves this process.
	/// </summary>
	private ConcurrentDictionary<string, PkceValue> Verifiers { get; } = new();

	public override async Task<string> RequestLoginUriAsync(ApiClientApplication Application, string HostUri)
	{
		var Pkce = PkceValues.CreateRandom();
		var State = new AuthenticationQueueState
		{
			Redirect_To = HostUri,
			Key = Application.Key,
			Request = $"{Guid.NewGuid()}",
		};
		Verifiers[State.Request] = Pkce;
		return AuthorizationUrl.ForApplication(Application, Pkce, State);
	}

	/// <summary>
	/// Gives null when the state does not parse or names no request handed out here, no code came
	/// back, or no application has the key.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		var State = ApiClientSerializer.Instance.Deserialize<AuthenticationQueueState>(arg.State);
		if (State is not null && arg.Code is { } Code
		    && Apps.FirstOrDefault(x => x.Key == State.Key) is { } App
		    && Verifiers.TryRemove(State.Request, out var Pkce))
		{
			ret = await ApiClient.FromCodeAsync(Shard, App, Code, Pkce.Code_Verifier).DefaultAwait();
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
