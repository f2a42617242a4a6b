/*
 * Requests OAuth tokens from a shard's token endpoint and builds the browser authorization URL for
 * an application. The password, refresh token and authorization code methods each build a list of
 * form name/value pairs and append the application's client id, secret, redirect URI and scope.
 * Each then passes the list to AuthorizeAsync, which posts it as form content, deserializes the
 * reply and turns the relative lifetime into an absolute expiry. AuthorizationUrl serializes
 * caller state to JSON and puts it, with key, scope and redirect URI, into the query of the
 * authorize endpoint. Null or blank inputs yield null or an empty string instead of a request.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks.Sources;
using System.Transactions;
using System.Web;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Connectivity.IManageWork;

public static class AuthenticationEndpoint
{
    /// <summary>
    /// A null Shard returns null without any network call; otherwise the pairs are sent as a form
    /// POST to the shard's token endpoint.
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeAsync(Shard? Shard, IEnumerable<(string, string)> Values, CancellationToken Token = default)
    {
        AuthResponseJson? ReturnValue = default;
        if (Shard is not null)
        {
            // The time is captured before sending, so expiry counts from the request and a slow
            // reply shortens the lifetime: begin 12:00:00 plus Expires_In 3600 gives Expires_At
            // 13:00:00 even if the reply arrives at 12:00:02.
            var TimeBegin = DateTimeOffset.Now;
            var HttpService = HttpRequestMessageSenders.SendUsingHttpClient();
            var Data = Values.ToDictionary();
            var RequestContent = HttpRequestMessageBuilders.Default
                .HttpPost()
                .Uri(Shard.ApiHost.AbsoluteUri(NamedEndpoints.Access.Token))
                .FormContent(Data);

            var ResponseMessage = await HttpService.SendAsync(RequestContent, Token).DefaultAwait();
            // The body is read whatever the HTTP status, so failure is detected only through the
            // Error field of the deserialized JSON.
            var ResponseBody = await ResponseMessage.Content.ReadAsStringAsync(Token).DefaultAwait();

            var AuthResponse = ApiClientSerializer.Instance.Deserialize<AuthResponseJson>(ResponseBody);
            // An error reply throws before any expiry is computed; a body that deserializes to
            // null is returned as null.
            if (AuthResponse?.Error is { } ResponseError)
            {
                throw ApiExceptions.Create(ResponseError);
            }

            if (AuthResponse?.Expires_In is { } ExpiresInSeconds)
            {
                // Records are immutable, so the expiry is set on a copy made with `with`, which
                // replaces AuthResponse.
                AuthResponse = AuthResponse with { Expires_At = TimeBegin.AddSeconds(ExpiresInSeconds) };
            }

            ReturnValue = AuthResponse;
        }

        return ReturnValue;
    }

    #region Common Custom Logic
    /// <summary>
    /// Copies the pairs into a mutable list so SetApplication can append to it.
    /// </summary>
    private static List<(string, string)> CreateValues(params IEnumerable<(string, string)> Values)
        => [.. Values];

    /// <summary>
    /// Client id, secret and redirect URI are added only when there is an application; the scope
    /// pair is added only when ToAuthenticationString returns a non-null value.
    /// </summary>
    private static void SetApplication(this List<(string, string)> This, ApiClientApplication? Application)
    {
        if (Application is not null)
        {
            This.Add(("client_id", Application.Key),
                     ("client_secret", Application.Secret),
                     ("redirect_uri", Application.RedirectUri));
        }

        if ((Application?.Scope).ToAuthenticationString() is { } ScopeAuthString)
        {
            This.Add(("scope", ScopeAuthString));
        }
    }
    #endregion

    #region Token_Exchange_Grant_Type_password
    /// <summary>
    /// Password grant; without an application, user name and password it returns null and contacts
    /// nothing.
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeUserAsync(Shard? Shard, ApiClientApplication? Application, string? UserName, string? Password, CancellationToken Token = default)
    {
        AuthResponseJson? ReturnValue = default;
        if (Application is not null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            var Values = CreateValues((NamedValues.GrantType.ID, NamedValues.GrantType.Password), (NamedValues.Token.Username, UserName), (NamedValues.Token.Password, Password));
            Values.SetApplication(Application);

            ReturnValue = await AuthorizeAsync(Shard, Values, Token).DefaultAwait();
        }

        return ReturnValue;
    }
    #endregion

    #region Token_Exchange_Grant_Type_refresh_token
    /// <summary>
    /// Refresh grant; the same GrantType.Refresh constant is used both as the grant type value and
    /// as the name of the field carrying the token.
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeRefreshTokenAsync(Shard Shard, ApiClientApplication? Application, string? RefreshToken, CancellationToken Token = default)
    {
        AuthResponseJson? ReturnValue = default;
        if (Application is not null && RefreshToken.IsNotBlank())
        {
            var Values = CreateValues((NamedValues.GrantType.ID, NamedValues.GrantType.Refresh), (NamedValues.GrantType.Refresh, RefreshToken));
            Values.SetApplication(Application);

            ReturnValue = await AuthorizeAsync(Shard, Values, Token).DefaultAwait();
        }

        return ReturnValue;
    }
    #endregion

    #region Token_Exchange_Grant_Type_authorization_code
    /// <summary>
    /// Authorization code grant, the counterpart of the URL from ForApplication, which asks for a
    /// response of type Token.Code; a blank code returns null.
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeCodeAsync(Shard Shard, ApiClientApplication? Application, string? Code, CancellationToken Token = default)
    {
        AuthResponseJson? ReturnValue = default;
        if (Application is not null && Code.IsNotBlank())
        {
            var Values = CreateValues((NamedValues.GrantType.ID, NamedValues.GrantType.Authorize), (NamedValues.Token.Code, Code));
            Values.SetApplication(Application);

            ReturnValue = await AuthorizeAsync(Shard, Values, Token).DefaultAwait();
        }

        return ReturnValue;
    }
    #endregion
}

public static class AuthorizationUrl
{
    /// <summary>
    /// Uses the given serializer, or ApiClientSerializer.Instance when none is passed, so the state
    /// text matches the API client's JSON settings.
    /// </summary>
    public static string SerializeState(object? State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        var Serializer = StateSerializer ?? ApiClientSerializer.Instance;
        var UserState = Serializer.Serialize(State);

        return UserState;
    }

    /// <summary>
    /// Serializes the state object first, then delegates to the string overload.
    /// </summary>
    public static string ForApplication(ApiClientApplication? Application, Shard Shard, object? State, ConfiguredJsonSerializer? StateSerializer = null)
    {
        var UserState = SerializeState(State, StateSerializer);
        return ForApplication(Application, Shard, UserState);
    }
    /// <summary>
    /// Takes key, scope and redirect URI from the application; a null application passes nulls and
    /// so ends in an empty string.
    /// </summary>
    public static string ForApplication(ApiClientApplication? Application, Shard Shard, string? State = default)
        => AuthorizationUrl.ForApplication(Shard, Application?.Key, (Application?.Scope).ToAuthenticationString(), Application?.RedirectUri, State);
    public static string ForApplication(Shard Shard, string? Key, string? Scope, string? RedirectUri, string? State = default)
    {
        var ReturnValue = string.Empty;
        // Key, scope and redirect URI are required and a missing one returns an empty string
        // instead of throwing; state is optional and is sent empty when null.
        if (Shard is not null && Key.IsNotBlank() && Scope.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            ReturnValue = Shard.ApiHost.AbsoluteUri(NamedEndpoints.Access.Authorize,
                NamedQueries.ResponseType.With(NamedValues.Token.Code),
                NamedQueries.Application.Key.With(Key ?? string.Empty),
                NamedQueries.Application.Scope.With(Scope ?? string.Empty),
                NamedQueries.Application.RedirectUri.With(RedirectUri ?? string.Empty),
                NamedQueries.Application.State.With(State ?? string.Empty));
        }

        return ReturnValue;
    }
}
