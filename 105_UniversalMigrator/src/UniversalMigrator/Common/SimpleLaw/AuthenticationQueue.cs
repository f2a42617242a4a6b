using System.Collections.Concurrent;
using System.Collections.Immutable;

using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw;

/// <summary>
/// Runs the browser sign-in handshake: the login URL carries the application key and a request id in
/// its state, and an incoming code is exchanged only for a request id handed out here and a key that
/// matches one of the supplied applications.
/// </summary>
public class AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications) : AuthenticationQueueBase<Application, ApiClient>
{
	protected ILogger Logger { get; } = Logger;
	protected ImmutableList<Application> Apps { get; } = Applications.ToImmutableList();

	/// <summary>
	/// The random request id of each login URL handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		// The state holds the application key, serialized as JSON, so the callback can be routed
		// back to the application that started the login, and a random id of this login.
		var Request = $"{Guid.NewGuid()}";
		Requests[Request] = Application;
		string state = AuthenticationQueueStateHelpers.ConvertToString(new() { Key = Application.Key, Request = Request });
		string url = new UriBuilder(HostUri).WithParameter("state", state).ToString();

		return AuthorizationUrl.ForApplication(Application, url);
	}

	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? client = default;

		// A state that does not deserialize or names no login handed out here, or a missing code,
		// leaves the result null rather than throwing.
		var state = AuthenticationQueueStateHelpers.ConvertFromString(arg.State!);

		if (state is not null && arg.Code is { } code && state.Request is { } request && Requests.TryRemove(request, out _))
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
