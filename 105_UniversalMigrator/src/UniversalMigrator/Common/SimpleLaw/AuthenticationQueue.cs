using System.Collections.Immutable;

using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw;

/// <summary>
/// Runs the browser sign-in handshake: the login URL carries the application key in its state, and
/// an incoming code is exchanged only when that key matches one of the supplied applications.
/// </summary>
public class AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications) : AuthenticationQueueBase<Application, ApiClient>
{
	protected ILogger Logger { get; } = Logger;
	protected ImmutableList<Application> Apps { get; } = Applications.ToImmutableList();

	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		// The state holds only the application key, serialized as JSON, so the callback can be
		// routed back to the application that started the login.
		string state = AuthenticationQueueStateHelpers.ConvertToString(new() { Key = Application.Key });
		string url = new UriBuilder(HostUri).WithParameter("state", state).ToString();

		return AuthorizationUrl.ForApplication(Application, url);
	}

	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? client = default;

		// A state that does not deserialize, or a missing code, leaves the result null rather than
		// throwing.
		var state = AuthenticationQueueStateHelpers.ConvertFromString(arg.State!);

		if (state is not null && arg.Code is { } code)
		{
			// Duplicate keys resolve to the first matching application in the list.
			var app = Apps.Where(x => x.Key == state!.Key).FirstOrDefault();

			if (app is not null)
			{
				client = await ApiClient.FromCodeAsync(app, code, app.RedirectUri);
			}
		}

		return client;
	}
}
