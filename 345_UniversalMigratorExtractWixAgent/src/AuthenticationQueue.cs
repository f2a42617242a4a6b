using System.Collections.Immutable;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.Wix;

namespace UniversalMigrator.Extract.Wix.Agents;

/// <summary>
/// The browser sign-in of the service: the state carries the application key back to the local
/// host, whose code is then exchanged for a grant of that application.
/// </summary>
internal class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications)
	{
		this.Logger = Logger;
		Apps = Applications.ToImmutableList();
	}

	protected ImmutableList<Application> Apps { get; }

	public override Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var State = new UriBuilder(HostUri).WithParameter(QueueParameter, Application.Key).ToString();

		return Task.FromResult(Application.Shard.InstallerUri() + AuthorizationUrl.ForApplication(Application, State: State));
	}

	/// <summary>
	/// Null when the callback carries no code, an unknown key, or a code the service does not grant.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? Result = null;

		if (arg.Code is { } Code && Apps.FirstOrDefault(x => x.Key == arg.State) is { } App
			&& await AuthorizationEndpoint.AuthorizeAsync(App, Code).DefaultAwait() is { } Grant)
		{
			Result = await ApiClient.FromGrantAsync(App, Grant).DefaultAwait();
		}

		return Result;
	}
}
