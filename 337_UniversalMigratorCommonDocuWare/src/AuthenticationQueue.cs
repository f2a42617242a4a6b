using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Common.DocuWare;

public class AuthenticationQueue : AuthenticationQueueBase<ApiClientApplication, ApiClient>
{
	public required AuthenticationEndpoint Shard { get; init; }

	public AuthenticationQueue(IEnumerable<ApiClientApplication> Applications)
	{
		Apps = Applications.ToImmutableList();
	}

	protected ImmutableList<ApiClientApplication> Apps { get; }

	/// <summary>
	/// The random request id of each sign-in link handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, ApiClientApplication> Requests { get; } = new();

	/// <summary>
	/// The app key travels as JSON in a "token" parameter on the return address, so the callback
	/// can find which app started the sign-in, with a random request id of this sign-in.
	/// </summary>
	public override async Task<string> RequestLoginUriAsync(ApiClientApplication Application, string HostUri)
	{
		string Request = $"{Guid.NewGuid()}";
		Requests[Request] = Application;
		string CreatedState = AuthenticationQueueStateHelpers.ConvertToString
		(
			new AuthenticationQueueState
			{
				Key = Application.Key,
				Request = Request,
			}
		);

		var NewUriForUser = new UriBuilder(HostUri).WithParameter("token", CreatedState);
		string FinalHostUri = NewUriForUser.ToString();

		// A missing configuration passes a null authorize endpoint on to the URL builder.
		var Config = await Shard.GetWellKnownConfigurationAsync();
		string? Authorize = Config?.Authorization_Endpoint;
		string Url = AuthorizationUrl.ForApplication(Authorize, Application, FinalHostUri);
		return Url;
	}

	protected override Task ProcessErrorAsync(AuthAcceptanceEventArgs args, Exception ex)
	{
		return base.ProcessErrorAsync(args, ex);
	}

	/// <summary>
	/// Returns null when the state cannot be read or names no request handed out here, no code came
	/// back, or no known app has the key; first match wins on duplicate keys.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? Result = null;

		var StateString = arg.State;
		var State = AuthenticationQueueStateHelpers.ConvertFromString(StateString);
		if (State is not null && arg.Code is not null && State.Request is string Request && Requests.TryRemove(Request, out _))
		{
			var FoundApp = Apps.Where((x) => x.Key == State.Key).FirstOrDefault();
			if (FoundApp is not null)
				Result = await ApiClient.FromCodeAsync(Shard, FoundApp, arg.Code);
		}

		return Result;
	}
}
