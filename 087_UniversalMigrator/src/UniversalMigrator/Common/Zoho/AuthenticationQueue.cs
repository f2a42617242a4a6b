namespace UniversalMigrator.Common.Zoho;

/// <summary>
/// Completes a browser sign-in by matching the OAuth state back to one of the applications and to a
/// sign-in handed out here, once for each, and exchanging the returned code for an API client.
/// </summary>
public class AuthenticationQueue : Framework.Authentication.Proxy.Queue.AuthenticationQueueBase<Connectivity.Zoho.Application, Connectivity.Zoho.ApiClient>
{
	protected Framework.ILogger Logger { get; }

	public AuthenticationQueue(Framework.ILogger Logger, IEnumerable<Connectivity.Zoho.Application> Applications)
	{
		this.Logger = Logger;

		Apps = Applications.ToImmutableList();
	}

	protected ImmutableList<Connectivity.Zoho.Application> Apps { get; }

	/// <summary>
	/// The random request id of each sign-in handed out; a callback is accepted once for each.
	/// </summary>
	private System.Collections.Concurrent.ConcurrentDictionary<string, Connectivity.Zoho.Application> Requests { get; } = new();

	public override async Task<string> RequestLoginUriAsync(Connectivity.Zoho.Application Application, string HostUri)
	{
		// The state round-trips through the OAuth proxy; Key picks the application when the
		// callback arrives, Redirect_To holds the host URI and Request is a random id of this sign-in.
		AuthenticationQueueState State = new()
		{
			Redirect_To = HostUri,
			Key = Application.Key,
			Request = $"{Guid.NewGuid()}",
		};
		Requests[State.Request] = Application;

		return Connectivity.Zoho.AuthorizationUrl.ForApplication(Application, State);
	}

	protected override async Task<Connectivity.Zoho.ApiClient?> ProcessRequestAsync(Framework.Authentication.Proxy.Local.AuthAcceptanceEventArgs arg)
	{
		async Task<Connectivity.Zoho.ApiClient?> ProcessStateObject(string OAuthState)
		{
			async Task<Connectivity.Zoho.ApiClient?> FromStateWithCode(AuthenticationQueueState State, string Code)
			{
				// If no application has the key from the state, the result is null rather than an
				// exception.
				Connectivity.Zoho.Application? App = Apps.Where(x => x.Key == State.Key).FirstOrDefault();
				Connectivity.Zoho.ApiClient? Client = App is null
					? default
					: await Connectivity.Zoho.ApiClient.FromCodeAsync(App, Code, App.RedirectUri);
				return Client;
			}

			AuthenticationQueueState? State = AuthenticationQueueStateHelpers.ConvertFromString(OAuthState);
			// A state that fails to parse or names no sign-in handed out here, or a callback without
			// a code, yields null instead of a client.
			return State is not null && arg.Code is not null && State.Request is { } Request && Requests.TryRemove(Request, out _)
				? await FromStateWithCode(State, arg.Code)
				: default;
		}

		return await ProcessStateObject(arg.State);
	}
}
