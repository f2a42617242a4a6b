using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using static System.Text.Json.ConfiguredJsonSerializers;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Common.Google;

/// <summary>
/// Matches returned sign-in codes to one of the given applications by the key carried in the state
/// value.
/// </summary>
public class AuthenticationQueue : AuthenticationQueueBase<Application, ApiClient>
{
	public AuthenticationQueue(ILogger Logger, IEnumerable<Application> Applications)
	{
		this.Logger = Logger;
		Apps = Applications.ToImmutableList();
	}

	protected ILogger Logger { get; }
	protected ImmutableList<Application> Apps { get; }

	/// <summary>
	/// The random request id of each sign-in handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
	{
		// The state holds the application key, so the callback can find which application
		// started the sign-in, and a random id of this sign-in.
		var Request = $"{Guid.NewGuid()}";
		Requests[Request] = Application;
		string StateParameter = AuthenticationQueueStateHelpers.ConvertToString(new()
		{
			Key = Application.Key,
			Request = Request,
		});
		string RelativeUri = new UriBuilder(HostUri)
			.WithParameter("state", StateParameter)
			.ToString();

		return AuthorizationUrl.ForApplication(Application, RelativeUri);
	}

	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ApiClient = null;
		// A state that cannot be read or names no sign-in handed out here, a missing code or an
		// unknown key all give a null client rather than an error.
		var State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);
		if (State is not null && arg.Code is { } Code && State.Request is { } Request && Requests.TryRemove(Request, out _))
		{
			// If several applications share a key, only the first one listed is used.
			if (Apps.Where(x => x.Key == State.Key)
				.FirstOrDefault() is { } Application)
			{
				ApiClient = await ApiClient.FromCodeAsync(Application, Code, Application.RedirectUri);
			}
		}
		return ApiClient;
	}
}

public record AuthenticationQueueState : DisplayRecord
{
	public string? Key { get; init; }
	public string? Request { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Key);
	}
}

public static class AuthenticationQueueStateHelpers
{
	public static string? ConvertToString(AuthenticationQueueState? State) => NamedEnums.Serialize(State);
	public static AuthenticationQueueState? ConvertFromString(string? State) => NamedEnums.Deserialize<AuthenticationQueueState>(State);
}
