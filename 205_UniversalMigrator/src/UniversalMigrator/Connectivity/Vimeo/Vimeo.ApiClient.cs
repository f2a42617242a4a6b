/*
 * Wraps a remote video API behind a client that authenticates requests with a token from a refresh
 * service, sends them through pluggable senders and maps error bodies to typed exceptions. Static
 * factories turn an authorization code, refresh token, plain access token or session cookie into
 * an ApiClient. Each factory first builds a temporary client without retries or auto refresh, and
 * only builds the final client if the current-user call returns a user with a non-zero Id. The
 * token records decide how credentials are written onto requests, and the refresh service decides
 * when and how they are renewed.
 */
using System;
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

[assembly: System.Reflection.AssemblyVersion("26.11.20.1610")]
/// <summary>
/// Exposes the assembly version and build date as constants plus parsed values; the date string is
/// parsed with invariant culture, so its fixed format must stay valid for that parser or type
/// initialization fails.
/// </summary>
internal static class InternalAssemblyInfo
{
    
    public const string AssemblyVersionString = "26.11.20.1610";

    public static System.Version AssemblyVersion { get; } = new System.Version(AssemblyVersionString);

    
    public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";

    public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse(AssemblyBuildDateString, System.Globalization.DateTimeFormatInfo.InvariantInfo);
}

namespace UniversalMigrator.Connectivity.Vimeo
{
    /// <summary>
    /// Holds the shard, application, senders and endpoint objects for one authenticated user;
    /// endpoints keep a back reference to this client and issue their calls through it.
    /// </summary>
    public class ApiClient : System.DisplayClass
    {
        
        public Application Application { get; }

        
        public Shard Shard { get; }

        private ApiClientTokenRefreshService TokenRefreshService { get; }

        /// <summary>
        /// Reads whatever token the refresh service currently holds, which can differ from the
        /// token passed to the constructor once a refresh has run.
        /// </summary>
        public ApiClientToken AccessToken => this.TokenRefreshService.CurrentValue;

        public IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

        public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

        /// <summary>
        /// Used for document transfers; in the final client it wraps an HttpClient whose timeout is
        /// Timeouts.HttpUpload rather than the default.
        /// </summary>
        internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }

        internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

        public AuthenticationEndpoint Authentication { get; }

        public CurrentUserEndpoint CurrentUser { get; }

        public DocumentVersionEndpoint DocumentVersions { get; }

        
        public RootFolderEndpoint RootFolder(long UserId)
        {
            // A new endpoint object is made on every call and is not added to Endpoints, so
            // TryGetEndpointOfType never returns it.
            return new RootFolderEndpoint() {ApiClient = this, UserId = UserId};
        }

        
        public ChildFolderEndpoint ChildFolder(long UserId, long FolderId)
        {
            return new ChildFolderEndpoint() {ApiClient = this, UserId = UserId, FolderId = FolderId};
        }

        
        /// <summary>
        /// Contains exactly Authentication, CurrentUser and DocumentVersions, in that order, as set
        /// by the constructor.
        /// </summary>
        public ImmutableArray<object> Endpoints { get; }

        
        public UserJson UserInfo { get; }

        
        protected ApiClient(Application Application, Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender, bool AutoRefreshToken, UserJson UserInfo)
        {
            this.Application = Application;
            this.Shard = Shard;
            this.DefaultSender = DefaultSender;
            this.DocumentSender = DocumentSender;
            this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;
            // Registers ActionAuthorizationAsync with the authenticated builder; that method is
            // the step that puts the current token onto a request.
            this.AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
            this.Authentication = new AuthenticationEndpoint() {ApiClient = this};
            this.CurrentUser = new CurrentUserEndpoint() {ApiClient = this};
            this.DocumentVersions = new DocumentVersionEndpoint() {ApiClient = this};
            this.Endpoints = ImmutableArray.Create<object>(this.Authentication, this.CurrentUser, this.DocumentVersions);
            this.UserInfo = UserInfo;
            // The refresh service is created last, after the endpoints it may call, because
            // GetNewTokenAsync uses ApiClient.Authentication.
            this.TokenRefreshService = new ApiClientTokenRefreshService(this, AccessToken);
            // The factories pass false for their temporary clients and true only for the final
            // client, so background refreshing starts only once the user is confirmed.
            this.TokenRefreshService.StartIf(AutoRefreshToken);
        }

        
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Temporary clients have no UserInfo, so their debugger text shows an empty email.
            string x = this.UserInfo?.Email ?? "";
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(x);
        }

        
        /// <summary>
        /// Gets a token from the refresh service, lets that token write its own header onto the
        /// request, and disposes the lease in finally so it is released even if ApplyToAsync
        /// throws.
        /// </summary>
        private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            var AccessToken = await this.TokenRefreshService.GetTokenAsync(Token);
            try
            {
                await AccessToken.Value.ApplyToAsync(Input, Token);
            }
            finally
            {
                AccessToken?.Dispose();
            }
        }

        
        /// <summary>
        /// Returns the first endpoint assignable to T, or default(T) when none matches.
        /// </summary>
        public T TryGetEndpointOfType<T>()
        {
            return this.Endpoints.OfType<T>().FirstOrDefault();
        }

        
        public string GetApiUri(object Input)
        {
            return "";
        }

        
        public string GetViewUri(object Input)
        {
            return "";
        }

        
        public async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
        {
            return await this.DefaultSender.SendAsync(Message, Token);
        }

        
        /// <summary>
        /// The body is read as a string before the status is checked, so it can be parsed either as
        /// an error or as the result.
        /// </summary>
        public async Task<TJson> GetResponseAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
        {
            var Response = await this.GetResponseAsync(Message, Token);
            var Content = await Response.Content.ReadAsStringAsync(Token);
            // On a failure status the body is tried as ErrorJson; if that yields null, no
            // exception is thrown and the error body is deserialized as TJson instead.
            if (!Response.IsSuccessStatusCode)
            {
                var Error = ConfiguredJsonSerializers.Default.Deserialize<ErrorJson>(Content);
                if (Error != null)
                {
                    throw ApiClientExceptions.Parse(Error);
                }
            }
            return ConfiguredJsonSerializers.Default.Deserialize<TJson>(Content);
        }

        public string AbsoluteUri(string Fragments)
        {
            // The fragment is appended verbatim after the host, so it must carry its own leading
            // slash.
            return "https://" + Shard.ApiHost + Fragments;
        }

        public static async Task<ApiClient> FromCodeAsync(Application Application, string Code, string RedirectUri, CancellationToken Token = default)
        {
            AuthorizationRequest AuthRequest = null;
            // If any input is missing, AuthRequest stays null and is still passed on; what happens
            // next depends on GetAuthorizationResponseAsync.
            if (Application != null && Code.IsNotBlank() && RedirectUri.IsNotBlank())
            {
                AuthRequest = new AuthorizationRequest()
                {
                    Application_Key = Application.Key,
                    Application_Secret = Application.Secret,
                    Application_RedirectUri = RedirectUri,
                    Grant_Type = "authorization_code",
                    Code = Code,
                };
            }
            var Response = await AuthorizationEndpoint.GetAuthorizationResponseAsync(Application, AuthRequest, Token);
            // The shard comes from the application here, whereas FromRefreshTokenAsync takes it as
            // a separate argument.
            return await FromAuthorizationResponseAsync(Application, Application?.Shard, Response, Token);
        }

        /// <summary>
        /// Returns null when the shard, token or cookie is missing, when no access token can be
        /// obtained, or when any step throws, because every exception is swallowed below.
        /// </summary>
        public static async Task<ApiClient> FromSessionTokenAsync(Shard Shard, SessionApiClientToken AccessToken, CancellationToken Token = default)
        {
            ApiClient ret = null;
            try
            {
                if (Shard != null && AccessToken != null)
                {
                    var Cookie = AccessToken.SessionCookie;
                    if (Cookie != null)
                    {
                        var CurrentAccessToken = AccessToken.AccessToken;
                        var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
                        // A blank access token is first exchanged for one through a throwaway
                        // client that holds the cookie-bearing token but has no retries and no
                        // auto refresh.
                        if (CurrentAccessToken.IsBlank())
                        {
                            var Temp = new ApiClient(null, Shard, AccessToken, Sender, Sender, false, null);
                            var NewTokenApiResponse = await Temp.Authentication.GetSessionTokenAsync(Cookie, Token);
                            var NewToken = NewTokenApiResponse?.AccessToken;
                            // The new token is adopted only if non-blank; otherwise
                            // CurrentAccessToken stays blank and the check below leaves ret null.
                            if (NewToken != null && NewToken.IsNotBlank())
                            {
                                CurrentAccessToken = NewToken;
                            }
                        }
                        if (CurrentAccessToken.IsNotBlank())
                        {
                            // Rebuilds the session token so it carries both the cookie and the
                            // access token actually obtained.
                            var CurrentToken = ApiClientTokens.FromSessionCookie(Cookie, CurrentAccessToken);
                            ret = await FromApiClientTokenAsync(null, Shard, CurrentToken, Token);
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                Ex.Ignore();
            }
            return ret;
        }

        public static Task<ApiClient> FromAccessTokenAsync(Application Application, Shard Shard, string AccessToken, CancellationToken Token = default)
        {
            // A blank string gives a null token, which makes FromApiClientTokenAsync return null.
            var TokenJson = ApiClientTokens.FromAccessToken(AccessToken);
            return FromApiClientTokenAsync(Application, Shard, TokenJson, Token);
        }

        public static async Task<ApiClient> FromRefreshTokenAsync(Application Application, Shard Shard, string RefreshToken, CancellationToken Token = default)
        {
            AuthorizationRequest AuthRequest = null;
            if (Application != null && RefreshToken.IsNotBlank())
            {
                AuthRequest = new AuthorizationRequest()
                {
                    Application_Key = Application.Key,
                    Application_Secret = Application.Secret,
                    Grant_Type = "refresh_token",
                    Refresh_Token = RefreshToken,
                };
            }
            var Response = await AuthorizationEndpoint.GetAuthorizationResponseAsync(Application, AuthRequest, Token);
            return await FromAuthorizationResponseAsync(Application, Shard, Response, Token);
        }

        private static async Task<ApiClient> FromAuthorizationResponseAsync(Application Application, Shard Shard, AuthorizationResponseJson ApiClientToken, CancellationToken Token = default)
        {
            return null;
        }

        public static async Task<ApiClient> FromApiClientTokenAsync(Application Application, Shard Shard, ApiClientToken ApiClientToken, CancellationToken Token = default)
        {
            ApiClient ret = null;
            if (Shard != null && ApiClientToken != null)
            {
                var TempSender = HttpRequestMessageSenders.SendUsingHttpClient();
                // The temporary client uses one plain sender for both roles and exists only to
                // validate the token by fetching the current user.
                var Temp = new ApiClient(Application, Shard, ApiClientToken, TempSender, TempSender, false, null);
                UserJson Me = null;
                try
                {
                    Me = await Temp.CurrentUser.GetAsync(Token);
                }
                catch (System.Exception Ex)
                {
                    // A failed user lookup is swallowed, leaving Me null, so the method returns
                    // null instead of throwing.
                    Ex.Ignore();
                }
                // Requires a non-null, non-zero Id; a user object with Id 0 is treated the same as
                // no user.
                if (Me?.Id is {} MyId and not 0)
                {
                    // BadRequest is removed from the retried status codes, so such a response is
                    // returned at once instead of being retried.
                    var ExceptionCodes = new List<HttpStatusCode>()
                    {
                        HttpStatusCode.BadRequest,
                    };
                    // Retries on temporary HTTP status codes and on exceptions thrown while
                    // sending.
                    var Sender = HttpRequestMessageSenders.SendUsingHttpClient()
                        .RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except(ExceptionCodes))
                        .RetryOnException();
                    var Client = HttpClientFactory.Create();
                    Client.Timeout = Timeouts.HttpUpload;
                    var DocumentSender = HttpRequestMessageSenders.SendUsingHttpClient(Client)
                        .RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except(ExceptionCodes))
                        .RetryOnException();
                    // The validated user is stored as UserInfo, and auto refresh is switched on
                    // for this final client.
                    ret = new ApiClient(Application, Shard, ApiClientToken, Sender, DocumentSender, true, Me);
                }
            }
            return ret;
        }

        
        /// <summary>
        /// Users and videos supply their own Link, with null mapped to an empty string; every other
        /// input yields an empty string.
        /// </summary>
        public string GetViewUrl(object Input)
        {
            switch (Input)
            {
                case UserJson InputUser:
                    return InputUser.Link ?? "";
                case VideoJson InputVideo:
                    return InputVideo.Link ?? "";
                default:
                    return "";
            }
        }

        
        public string GetApiUrl(object Input)
        {
            return "";
        }
    }

    public static class ApiClientExceptions
    {
        public static ApiClientException Parse(ErrorJson Input)
        {
            // Only an Error_Code equal to PageOutOfRangeException.Code gets the specific type;
            // every other code, and a missing code, gives the base ApiClientException.
            return Input.Error_Code switch
            {
                PageOutOfRangeException.Code => new PageOutOfRangeException(Input),
                _ => new ApiClientException(Input),
            };
        }
    }

    public class PageOutOfRangeException : ApiClientException
    {
        public const int Code = 2286;

        public PageOutOfRangeException(ErrorJson Input)
            : base(Input)
        {
        }
    }

    public class ApiClientException : System.Exception
    {
        /// <summary>
        /// Splits Developer_Message and Error into lines, drops empty ones, trims each and joins
        /// them with spaces, then prefixes the code if present; for example code 5000, developer
        /// message "a\nb" and error "c" give "5000 - a b c".
        /// </summary>
        private static string GetMessage(ErrorJson Input)
        {
            string ret = "";
            var Message = new[] {Input.Developer_Message, Input.Error}.SelectMany(x => x.SplitLine(System.StringSplitOptions.RemoveEmptyEntries), (x, y) => y.TrimSafe()).JoinSpace();
            if (Input.Error_Code is {} Code)
            {
                ret = $"{Code} - {Message}";
            }
            else
            {
                ret = Message;
            }
            return ret;
        }
        public ErrorJson Error { get; }
        
        
        public ApiClientException(ErrorJson Input) : base(GetMessage(Input))
        {
            // Keeps the parsed error so callers can inspect the code and messages, not just the
            // text.
            this.Error = Input;
        }
    }

    public static class ApiClientTokens
    {
        /// <summary>
        /// Returns null for a blank token, so callers must check before use.
        /// </summary>
        public static AuthApiClientToken FromAccessToken(string AccessToken)
        {
            AuthApiClientToken ret = null;
            if (AccessToken.IsNotBlank())
            {
                ret = new AuthApiClientToken()
                {
                    AccessToken = AccessToken,
                };
            }
            return ret;
        }

        public static SessionApiClientToken FromSessionCookie(string SessionCookie, string AccessToken = null)
        {
            SessionApiClientToken ret = null;
            // Both values are run through Coalesce before the blank check; only the cookie decides
            // whether a token is created, and the access token may stay blank.
            SessionCookie = SessionCookie.Coalesce();
            AccessToken = AccessToken.Coalesce();
            if (SessionCookie.IsNotBlank())
            {
                ret = new SessionApiClientToken()
                {
                    SessionCookie = SessionCookie,
                    AccessToken = AccessToken,
                };
            }
            return ret;
        }
    }

    
    public abstract record ApiClientToken : System.DisplayRecord
    {
        
        /// <summary>
        /// Each subclass writes its own form of credentials onto the request.
        /// </summary>
        public abstract Task ApplyToAsync(HttpRequestMessage Input, CancellationToken Token);
    }

    
    public record AuthApiClientToken : ApiClientToken
    {
        public required string AccessToken { get; init; }

        
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.AccessToken);
        }

        
        public override async Task ApplyToAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            // A blank token adds no header, so the request goes out unauthenticated instead of
            // failing.
            if (this.AccessToken.IsNotBlank())
            {
                Input.AddAuthorizationBearer(this.AccessToken);
            }
        }
    }

    public record SessionApiClientToken : ApiClientToken
    {
        public required string AccessToken { get; init; }

        public required string SessionCookie { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.AccessToken);
        }

        public override async Task ApplyToAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            if (this.AccessToken.IsNotBlank())
            {
                // Session tokens use AddAuthorizationJwt, not the bearer form used by
                // AuthApiClientToken.
                Input.AddAuthorizationJwt(this.AccessToken);
            }
        }
    }

    public static class ApiClientTokenNames
    {
        public static string SessionId { get; }
    }

    internal class ApiClientTokenRefreshService : TokenRefreshService<ApiClient, ApiClientToken>
    {
        public ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken Token) : base(ApiClient, Token)
        {
        }

        protected override System.TimeSpan GetMaxAge()
        {
            var ret = base.GetMaxAge();
            return ret;
        }

        /// <summary>
        /// Uses the JWT exp claim as the refresh time and falls back to ten minutes after now; a
        /// token without exp, for example, is refreshed ten minutes after this call.
        /// </summary>
        protected override System.DateTimeOffset GetRefreshDate(ApiClientToken Token)
        {
            var ret = System.DateTimeOffset.Now.AddMinutes(10);
            switch (Token)
            {
                case AuthApiClientToken AuthToken :
                    var AuthJwt = System.Text.Json.Jwt.Parse(AuthToken.AccessToken);
                    ret = AuthJwt.TryGetExp() ?? ret;

                    break;
                case SessionApiClientToken SessionToken :
                    var SessionJwt = System.Text.Json.Jwt.Parse(SessionToken.AccessToken);
                    ret = SessionJwt.TryGetExp() ?? ret;
                    break;
            }
            return ret;
        }

        protected override async Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken Token)
        {
            ApiClientToken ret = null;
            switch (OldToken)
            {
                case SessionApiClientToken OldSessionToken:
                    // Session tokens are renewed through the authentication endpoint using the old
                    // token.
                    ret = await ApiClient.Authentication.GetSessionTokenAsync(OldSessionToken, Token);
                    break;
                default:
                    // Any other token, including a bearer AuthApiClientToken, is returned
                    // unchanged, so it is never actually renewed here.
                    ret = OldToken;
                    break;
            }
            return ret;
        }
    }
}
