/*
 * Wraps authenticated access to a set of Google API endpoints for one user and shard. The static
 * factories turn an authorization code, a bare access token or a refresh token into an
 * AuthorizationResponseJson and hand it to FromAuthorizationResponseAsync. That method first
 * builds a probe client without retries or auto refresh to fetch the signed-in user, then builds
 * the working client only if that user has a non-blank Sub. Each request made through
 * AuthenticatedBuilder gets its bearer token from the shared token refresh service at send time,
 * so a refreshed token is used without rebuilding the client.
 */
using System;
using System.Buffers;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Google.Endpoints;

namespace UniversalMigrator.Connectivity.Google;

public class ApiClient : DisplayClass
{
    public Application Application { get; }
    public Shard Shard { get; }
    private ApiClientTokenRefreshService TokenRefreshService { get; }
    /// <summary>
    /// Reads whatever token the refresh service currently holds, so the value can change after a
    /// refresh.
    /// </summary>
    public AuthorizationResponseJson AccessToken => TokenRefreshService.CurrentValue;

    public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    /// <summary>
    /// In the working client this sender runs on its own HttpClient with the upload timeout, while
    /// the probe client uses one plain sender for both roles.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    public DriveQueryEndpoint DriveQuery { get; }

    public DriveEntryQueryEndpoint DriveEntryQuery { get; }
    public DriveEntryDownloadEndpoint DriveEntryDownload { get; }

    public MeItemEndpoint MeItem { get; }


    /// <summary>
    /// Id-scoped endpoints are made fresh on each call and are never added to Endpoints.
    /// </summary>
    public OperationItemEndpoint OperationItem(string Id) => new() { ApiClient = this, Id = Id };

    public DriveItemEndpoint DriveItem(string Id) => new() { ApiClient = this, Id = Id };
    public DriveEntryItemEndpoint DriveEntryItem(string Id) => new() { ApiClient = this, Id = Id };

    public DriveVersionQueryEndpoint DriveVersionQuery(string DriveEntryId) => new() { ApiClient = this, DriveEntryId = DriveEntryId };

    public DriveVersionItemEndpoint DriveVersionItem(string DriveEntryId, string Id) => new() { ApiClient = this, DriveEntryId = DriveEntryId, Id = Id };


    /// <summary>
    /// Holds only the four fixed endpoints built in the constructor, and TryGetEndpoint searches
    /// only this list.
    /// </summary>
    public ImmutableArray<object> Endpoints { get; }

    public MeJson UserInfo { get; }

    protected ApiClient(Application Application, Shard Shard, AuthorizationResponseJson AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender, bool AutoRefreshToken, MeJson UserInfo)
    {
        this.Application = Application;
        this.Shard = Shard;
        this.DefaultSender = DefaultSender;
        this.DocumentSender = DocumentSender;

        // ActionAuthorizationAsync reads TokenRefreshService, which is assigned only at the end of
        // the constructor; this works because the callback runs when a request is sent, not when
        // the builder is made.
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync).AcceptJson();

        DriveQuery = new() { ApiClient = this };
        DriveEntryQuery = new() { ApiClient = this };
        DriveEntryDownload = new() { ApiClient = this };

        MeItem = new MeItemEndpoint() { ApiClient = this };

        Endpoints = [DriveQuery, DriveEntryQuery, DriveEntryDownload, MeItem];

        this.UserInfo = UserInfo;

        // StartIf receives AutoRefreshToken, which is false for the probe client and true for the
        // working client.
        TokenRefreshService = new(this, AccessToken);
        TokenRefreshService.StartIf(AutoRefreshToken);
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        var debuggerDisplay = $"{MeItem}";
               return base.GetDebuggerDisplayBuilder(Builder)
           .Data.Add(debuggerDisplay)
           ;
    }

    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        // The token lease is disposed when the method returns; a missing or blank access token
        // sends the request without an Authorization header rather than failing.
        using var token = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
        var accessToken = token.Value?.Access_Token;
        if (accessToken != null && accessToken.IsNotBlank())
        {
            Input.AddAuthorizationBearer(accessToken);
        }
    }

    /// <summary>
    /// Returns the first fixed endpoint whose type is Endpoint&lt;TJson&gt;, or null when none
    /// matches.
    /// </summary>
    public Endpoint<TJson>? TryGetEndpoint<TJson>() => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    public static async Task<ApiClient?> FromCodeAsync(Application? Application, string? Code, string? RedirectUri, CancellationToken Token = default)
    {
        AuthorizationRequest? authorizationRequest = null;
        // If any input is missing, a null request is passed on and the outcome is left to
        // AuthorizationEndpoint; a null Application also gives a null Shard below, so no client is
        // built.
        if (Application != null
            && Code.IsNotBlank()
            && RedirectUri.IsNotBlank())
        {
            authorizationRequest = new AuthorizationRequest()
            {
                Application_Key = Application.Key,
                Application_Secret = Application.Secret,
                Application_RedirectUri = RedirectUri,
                Grant_Type = AuthorizationRequest.GrantTypeValue_AuthorizationCode,
                Code = Code,
            };
        }

        var authorizationResponse = await AuthorizationEndpoint.GetAuthorizationResponseAsync(Application, authorizationRequest, Token).DefaultAwait();
        return await FromAuthorizationResponseAsync(Application, Application?.Shard, authorizationResponse, Token).DefaultAwait();
    }

    public static async Task<ApiClient?> FromAccessTokenAsync(Application? Application, Shard? Shard, string? AccessToken, CancellationToken Token = default)
    {
        AuthorizationResponseJson? authorizationResponse = null;
        // A blank token yields a null response and therefore a null client; the response built
        // here carries only the access token.
        if (AccessToken.IsNotBlank())
        {
            authorizationResponse = new AuthorizationResponseJson()
            {
                Access_Token = AccessToken,
            };
        }

        return await FromAuthorizationResponseAsync(Application, Shard, authorizationResponse, Token).DefaultAwait();
    }

    public static async Task<ApiClient?> FromRefreshTokenAsync(Application? Application, Shard? Shard, string? RefreshToken, CancellationToken Token = default)
    {
        var authorizationResponse = await AuthorizationEndpoint.GetRefreshTokenResponseAsync(Application, RefreshToken, Token).DefaultAwait();
        return await FromAuthorizationResponseAsync(Application, Shard, authorizationResponse, Token).DefaultAwait();
    }

    private static async Task<ApiClient?> FromAuthorizationResponseAsync(Application? Application, Shard? Shard, AuthorizationResponseJson? ApiClientToken, CancellationToken Token = default)
    {
        ApiClient? ret = null;
        if (Shard != null
            && ApiClientToken != null)
        {
            var defaultSender = HttpRequestMessageSenders.SendUsingHttpClient();

            var me = new MeJson();
            // Runs with the plain sender and auto refresh off, and serves only to ask whom the
            // token belongs to.
            var probeClient = new ApiClient(Application, Shard, ApiClientToken, defaultSender, defaultSender, false, me);
            MeJson? Me = me;
            // Any probe failure is swallowed, leaving Me as the placeholder built above, so a bad
            // token ends at the Sub check rather than in an exception.
            try
            {
                Me = await probeClient.MeItem.GetAsync(Token).DefaultAwait();
            }
            catch (Exception e) { e.Ignore(); }

            var userId = Me?.Sub;
            // A null or blank Sub, including a null result from GetAsync, returns null instead of
            // a client.
            if (userId != null && userId.IsNotBlank())
            {
                var httpSender = HttpRequestMessageSenders.SendUsingHttpClient()
                       .RetryOnHttpStatusErrors()
                       .RetryOnException();

                // Document transfers get their own HttpClient so that Timeouts.HttpUpload applies
                // only to them; both working senders retry on HTTP status errors and on
                // exceptions.
                var uploadHttpClient = HttpClientFactory.Create();
                uploadHttpClient.Timeout = Timeouts.HttpUpload;
                var documentHttpSender = HttpRequestMessageSenders.SendUsingHttpClient(uploadHttpClient)
                       .RetryOnHttpStatusErrors()
                       .RetryOnException();

                ret = new ApiClient(Application, Shard, ApiClientToken, httpSender, documentHttpSender, true, Me);
            }
        }

        return ret;
    }

    public string GetViewUrl(object Input)
    {
        return "";
    }
}
