using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Linq;
using OAuthProxy;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity.ZenleVik;
using System.Text.Json;

namespace UniversalMigrator.Common.ZenleVik;

public class AuthenticationQueue(
    Framework.ILogger Logger,
    IEnumerable<UniversalMigrator.Connectivity.ZenleVik.Application> Applications) :
	AuthenticationQueueBase<UniversalMigrator.Connectivity.ZenleVik.Application, UniversalMigrator.Connectivity.ZenleVik.ApiClient>
{
    protected Framework.ILogger Logger { get;} = Logger;

	protected ImmutableList<UniversalMigrator.Connectivity.ZenleVik.Application> Apps { get;} = Applications.ToImmutableList();

    /// <summary>
    /// The random request id of each login URI handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, UniversalMigrator.Connectivity.ZenleVik.Application> Requests { get; } = new();

	public override async Task<string> RequestLoginUriAsync(UniversalMigrator.Connectivity.ZenleVik.Application Application, string HostUri)
    {
        // The application key is carried through the sign-in round trip as serialized state so the
        // callback can find which registered application started it, with a random id of this
        // sign-in.
        var Request = $"{Guid.NewGuid()}";
        Requests[Request] = Application;
        var State = AuthenticationQueueStateHelpers.ConvertToString(new AuthenticationQueueState { Key = Application.Key, Request = Request });

        var builder = new UriBuilder(HostUri).WithParameter("proxyState", State).ToString();

		var Uri = AuthorizationUrl.ForApplication(Application, builder);

        return Uri;
    }

    /// <summary>
    /// Returns null when the state does not deserialize or names no sign-in handed out here, no code
    /// came back, or no application in Apps has the key from the state; the caller gets no client in
    /// any of those cases.
    /// </summary>
    protected override async Task<UniversalMigrator.Connectivity.ZenleVik.ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
    {
		UniversalMigrator.Connectivity.ZenleVik.ApiClient? ret = null;
		var State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);
        if(State is not null && State.Request is string Request && Requests.TryRemove(Request, out _))
        {
			if (arg.Code is not null)
			{
				// Only the first application with a matching key is used, so duplicate keys in
				// Applications make later entries unreachable.
				var App = Apps.Where(x => x.Key == State.Key).FirstOrDefault();
				if (App is not null)
				{
					// The code is exchanged using the application's own RedirectUri, which must
					// match the one the login URI was built for.
					ret = await UniversalMigrator.Connectivity.ZenleVik.ApiClient.FromCodeAsync(App, arg.Code, App.RedirectUri);
				}
			}

        }
		return ret;
	}
}

/// <summary>
/// Only Key and the random id of the sign-in travel in the state, so anything else the callback
/// needs must be looked up from Apps by that key.
/// </summary>
public record AuthenticationQueueState : DisplayRecord
{
    public string Key { get; init; } = "";

    public string Request { get; init; } = "";

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Key);
    }
}

public static class AuthenticationQueueStateHelpers
{
    public static string ConvertToString(AuthenticationQueueState State)
    {
        return System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Serialize(State);
    }

    public static AuthenticationQueueState? ConvertFromString(string State)
    {
        return System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
    }
}
