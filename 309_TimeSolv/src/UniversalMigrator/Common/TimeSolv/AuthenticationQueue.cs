using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text.Json.Extensions;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.TimeSolv;

namespace UniversalMigrator.Common.TimeSolv;

/// <summary>
/// Completes a browser sign-in: the state sent out with the login link carries the application key
/// and a random request id, and the callback is matched back to one of the known applications by
/// that key, once for each request id handed out here.
/// </summary>
public class AuthenticationQueue(Framework.ILogger Logger, IEnumerable<Application> Applications)
	: AuthenticationQueueBase<Application, ApiClient>
{
	protected Framework.ILogger Logger { get; } = Logger;

	protected ImmutableList<Application> Apps { get; } = [ ..Applications ];

	/// <summary>
	/// The random request id of each login link handed out; a callback is accepted once for each.
	/// </summary>
	private ConcurrentDictionary<string, Application> Requests { get; } = new();

	public override async Task<string?> RequestLoginUriAsync(Application Application, string HostUri)
	{
		// The state holds the application key, serialized as JSON, so the callback can find the
		// application again, and a random id of this login that the callback must bring back.
		var Request = $"{Guid.NewGuid()}";
		Requests[Request] = Application;
		var state = AuthenticationQueueStateHelpers.ConvertToString(new(){ Key 		 = Application.Key, Request = Request });
	 	var host  = new UriBuilder(HostUri).WithParameter("state", state).ToString();
		return AuthorizationUrl.ForApplication(Application, host);
	}

	protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
		ApiClient? ret = null;
		// A client is built only when the state parses and names a login handed out here, a code
		// came back and the key names a known application; any other callback yields null rather
		// than throwing.
		if(ConfiguredJsonSerializers.AuthorizationState.Deserialize<AuthenticationQueueState>(arg.State) is { } State
		   && arg.Code is { } code
		   && State.Request is { } request && Requests.TryRemove(request, out _)
		   && Apps.Where(x => x.Key == State.Key)
				  .FirstOrDefault() is { } app
		  )
		{
			// Exchanges the one-time code for a working client.
			ret = await AuthorizationEndpoint.GetApiClientAsync(app, code);
		}
		return ret;
	}
}

public record AuthenticationQueueState : System.DisplayRecord
{
	public string 	Key { get; init; }

	/// <summary>
	/// The random id of the login this state was handed out with.
	/// </summary>
	public string? 	Request { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Key);

	/// <summary>
	/// Prints as "State { Key = ... }" so the record name in logs stays short.
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder builder = new();
		builder.Append("State");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Appends a separator only when the base wrote members, so no leading comma appears.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if(base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Key = ");
		builder.Append((object?)Key);
		return true;
	}
}

public static class AuthenticationQueueStateHelpers
{
	/// <summary>
	/// Must use the same serializer as ProcessRequestAsync, or the returned state will not
	/// round-trip.
	/// </summary>
	public static string? ConvertToString(AuthenticationQueueState State)
		=> ConfiguredJsonSerializers.AuthorizationState.Serialize<AuthenticationQueueState>(State);

	public static AuthenticationQueueState? ConvertFromString(string State)
		=> ConfiguredJsonSerializers.AuthorizationState.Deserialize<AuthenticationQueueState>(State);
}
