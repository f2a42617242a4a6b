#nullable enable

using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text.Json;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using Intuit.Ipp.OAuth2PlatformClient;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Common.Quickbooks;

/// <summary>
/// Serves one browser sign-in per request: builds the provider link, then turns the code that comes
/// back into an API client for the matching application, once for each random request id handed
/// out.
/// </summary>
public class AuthenticationQueue(IEnumerable<Application> Applications) :
    AuthenticationQueueBase<Application, ApiClient>
{
    protected ImmutableList<Application> Apps {get;} = Applications.ToImmutableList();

    /// <summary>
    /// The random request id of each sign-in link handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, Application> Requests {get;} = new();

    // The query names of the sign-in callback: the state the queue sent, and the company (realm) id
    // that the provider adds.
    protected static string CommonState => QueueParameter;
    protected const string CommonRealmId = "realmId";

    public override async Task<string> RequestLoginUriAsync(Application Application, string HostUri)
    {
        var AuthClient = Application.ToAuthClient();

        var Proposed = new List<OidcScopes>()
        {
            OidcScopes.Email
        };
        var Request = $"{Guid.NewGuid()}";
        Requests[Request] = Application;
        var State = AuthenticationQueueStateHelpers.ConvertToString(new()
        {
            Redirect_To = HostUri,
            Key = Application.Key,
            Request = Request
        });
        // The state travels as a query parameter on the redirect address, so the callback can
        // recover which application started the sign-in, and that the sign-in was handed out here.
        var Redirect = new UriBuilder(HostUri).WithParameter(CommonState, State)
            .ToString();

        // Only the email scope is requested.
        return AuthClient.GetAuthorizationUrlInternal(Proposed, Redirect);
    }

    protected override async Task<ApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
    {
        ApiClient? Outcome = null;
        var State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State);

        // Any missing piece (unreadable state, no request id handed out here, no code, no realm id,
        // or no application whose key matches) leaves the result null instead of throwing.
        if (State is not null && arg.Code is {} AuthCode && State.Request is {} Request && Requests.TryRemove(Request, out _))
            if (arg.QueryValues[CommonRealmId].FirstOrDefault() is {} RealmId)
                if (Apps.Where(x => x.Key == State.Key).FirstOrDefault() is {} Application)
                {
                    var Token = await Application.ToAuthClient().GetApiClientTokenAsync(AuthCode);
                    Outcome = await ApiClient.FromTokenAsync(Application, RealmId, Token);
                }

        return Outcome;
    }
}

public record AuthenticationQueueState : DisplayRecord
{
    public string? Redirect_To {get; init;}
    public string? Key {get; init;}
    public string? Request {get; init;}

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Redirect_To).Data.Add(Key);
}

public static class AuthenticationQueueStateHelpers
{
    /// <summary>
    /// State is serialized as JSON; ConvertFromString must read the same shape back.
    /// </summary>
    public static string ConvertToString(AuthenticationQueueState State) =>
        ConfiguredJsonSerializers.NamedEnums.Serialize(State);

    public static AuthenticationQueueState? ConvertFromString(string State) =>
        ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
}
