using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Framework;
using Framework.Authentication.Proxy.Queue;
using Framework.Authentication.Proxy.Local;
using OAuthProxy;
using UniversalMigrator.Connectivity.Lawmatics;
using System.Text.Json;
using System.Collections.Immutable;

namespace UniversalMigrator.Common.Lawmatics;

/// <summary>
/// Runs the server side of the browser sign-in: builds the login link and turns the returned
/// authorization code into an API client for the matching application.
/// </summary>
public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications)
	{
		this.Logger = Logger;
		Apps = [.. Applications];
	}

	protected ILogger Logger { get; }
	protected ImmutableList<Application> Apps { get; }

	/// <summary>
	/// The random request id of each login link handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	/// <summary>
	/// The application key travels as JSON in the state parameter so the callback can find which
	/// application the code belongs to, with a random id of this login.
	/// </summary>
	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		var Request = $"{Guid.NewGuid()}";
		Requests[Request] = Application;
		string EncodedState = AuthenticationQueueStateHelpers.ConvertToString(new() { Key = Application.Key, Request = Request });

		var Uri = new UriBuilder(HostUri)
			.WithParameter(nameof(AuthenticationQueueState.Key), [EncodedState])
			.ToString();

		return AuthorizationUrl.ForApplication(Application, Uri);
	}

	/// <summary>
	/// Returns null when the state fails to parse or names no login handed out here, no code came
	/// back, or the key matches no known application.
	/// </summary>
	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? Result = null;

		AuthenticationQueueState? State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);

		if (State is not null)
		{
			string? Code = arg.Code;
			if (Code is not null && State.Request is { } Request && Requests.TryRemove(Request, out _))
			{
				// The first application wins if several share a key.
				Application? app = Apps.Where(x => x.Key == State.Key).FirstOrDefault();
				if (app is not null)
				{
					Result = await ApiClient.FromAuthCodeAsync(app, Code, app.RedirectUri);
				}
			}
		}

		return Result;
	}
}
