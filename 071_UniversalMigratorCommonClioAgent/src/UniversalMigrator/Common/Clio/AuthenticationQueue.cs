using CYNOVIA.Clio.Authentication.OAuth;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Framework.Authentication.Proxy;
using System.Text.Json;
using static System.Filters.AssertionFilters.Validations;

using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Common.Clio;

/// <summary>
/// Turns OAuth callbacks into cached API clients, matching each returned state to one of the
/// applications passed in and to a login handed out here, once for each.
/// </summary>
public class AuthenticationQueue
(
	IEnumerable<Application> Applications
)
	: AuthenticationQueueBase<Application, CachedApiClient>
{
    protected ImmutableList<Application> Apps { get; } = [.. Applications];

    /// <summary>
    /// The random request id of each login URL handed out; a callback is accepted once for each.
    /// </summary>
    private ConcurrentDictionary<string, Application> Requests { get; } = new();

    public override async Task<string> RequestLoginUriAsync
	(
		Application Application,
		string HostUri
	)
	{
        // The state carries the application key, so the callback can tell which shard's client
        // started the login, and a random id of this login.
        var Request = $"{Guid.NewGuid()}";
        Requests[Request] = Application;
        AuthenticationQueueState State = new() { Key = Application.Key!, Request = Request };

		string state = AuthenticationQueueStateHelpers.ConvertToString(State);

		// The serialized state rides as a query parameter on the host URI, which travels as the
		// state of the authorization URL; the host sends the browser on to it.
		string Authenticator = new System.UriBuilder(HostUri).WithParameter("state", state).ToString();

        return AuthorizationUrl.ForApplication(Application, State: Authenticator);
	}

	protected override Task ProcessErrorAsync
	(
		AuthAcceptanceEventArgs args,
		Exception ex
	)
	{
		return base.ProcessErrorAsync(args, ex);
	}

	protected override async Task<CachedApiClient?> ProcessRequestAsync(AuthAcceptanceEventArgs arg)
	{
        CachedApiClient? ret = null;

        AuthenticationQueueState State = AuthenticationQueueStateHelpers.ConvertFromString(arg.State)!;

        // A missing state or code, a state naming no login handed out here, an unknown key or a
        // blank access token all return null instead of throwing.
        if (State != null && arg.Code != null && State.Request is { } Request && Requests.TryRemove(Request, out _))
        {
            // Keys should be unique across the applications given; if two match, the first wins.
            Application? Application = Apps.Where(x => x.Key == State.Key).FirstOrDefault();

            if (Application != null)
            {
                OAuthResponseJson? response = await ApplicationEndpoint.GetTokenAsync(Application, arg.Code);

                if (response != null && response.Access_Token.IsNotBlank())
                {
                    AppAccessToken OAuth = new()
                    {
                        AccessToken = response.Access_Token
                    };

                    ret = await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(null, Application.Shard!, OAuth, default);
                }
            }
        }

        return ret;
    }
}
