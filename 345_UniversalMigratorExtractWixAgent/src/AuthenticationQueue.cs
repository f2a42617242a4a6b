using System.Collections.Concurrent;
using System.Collections.Immutable;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.Wix;

namespace UniversalMigrator.Extract.Wix.Agents;

/// <summary>
/// The browser sign-in of the service: the state carries the application key and a random request
/// id back to the local host, whose code is then exchanged for a grant of that application, once for
/// each request id handed out here.
/// </summary>
internal class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications)
	{
		this.Logger = Logger;
		Apps = Applications.ToImmutableList();
	}

	protected ImmutableList<Application> Apps { get; }

	/// <summary>
	/// The query parameter of the host's address that carries the random request id of a sign-in.
	/// </summary>
	private const string RequestParameter = "request";

	/// <summary>
	/// The random request id of each sign-in address handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	public override Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var Request = $"{Guid.NewGuid()}";
		Requests[Request] = Application;
		var State = new UriBuilder(HostUri).WithParameter(QueueParameter, Application.Key).WithParameter(RequestParameter, Request).ToString();

		return Task.FromResult(Application.Shard.InstallerUri() + AuthorizationUrl.ForApplication(Application, State: State));
	}

	/// <summary>
	/// Null when the callback carries no code, no request id handed out here, an unknown key, or a
	/// code the service does not grant.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? Result = null;

		if (arg.Code is { } Code && arg.QueryValues[RequestParameter].FirstOrDefault() is { } Request && Requests.TryRemove(Request, out _)
			&& Apps.FirstOrDefault(x => x.Key == arg.State) is { } App
			&& await AuthorizationEndpoint.AuthorizeAsync(App, Code).DefaultAwait() is { } Grant)
		{
			Result = await ApiClient.FromGrantAsync(App, Grant).DefaultAwait();
		}

		return Result;
	}
}
