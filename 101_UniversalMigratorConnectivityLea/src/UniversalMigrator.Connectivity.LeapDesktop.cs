/*
 * Builds and sends authentication requests to a login endpoint and returns the parsed token
 * response. Each request record supplies only its JSON body through GetJsonContent, while
 * AuthRequest.ToHttpRequestMessage wraps that body in a POST to the application's shard login
 * host. TokenSwapAuthRequest also adds basic authorization.
 * AuthenticationEndpoint.TryAuthenticateAsync sends the message with a fresh cookie container,
 * deserializes the reply and, for valid replies, copies two cookie values into the result, which
 * AuthenticateAsync then keeps only when it carries an access token. AuthRequests offers factories
 * that return null instead of a request when required inputs are missing.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop
{
    using System;

    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Runtime.Versioning;
    using System.Security.Authorization;
    using System.Security.Cryptography;
    using System.Text.Json;
    using System.Threading;
    using System.Threading.Tasks;

    using System.Web;

    using Nito.AsyncEx;

    using OtpNet;

    using UniversalMigrator;
    public static class AuthenticationEndpoint
    {
        /// <summary>
        /// Returns the response only when it carries an access token that passes IsNotBlank; a null
        /// response or a null access token yields null.
        /// </summary>
        public static async Task<AuthResponseJson> AuthenticateAsync(AuthRequest Request, CancellationToken Token = default)
        {
            AuthResponseJson Ret = null;
            AuthResponseJson Response = await
                TryAuthenticateAsync(Request, Token).DefaultAwait();
            string Token_B = Response?.Access_Token;

            // Comparing with true makes a null token count as missing, because the
            // null-conditional call then gives null rather than false.
            if (Token_B?.IsNotBlank() == true)
                Ret = Response;


            return Ret;
        }
        /// <summary>
        /// Exceptions are caught, so failures show up as a null result rather than a throw; if a
        /// step after deserialization throws, Ret still holds the deserialized response without
        /// cookie values.
        /// </summary>
        public static async Task<AuthResponseJson> TryAuthenticateAsync(AuthRequest Request, CancellationToken Token = default)
        {
            AuthResponseJson Ret = null;
            try
            {
                if (Request != null)
                {
                    // Captured before the request is sent and handed to deserialization together
                    // with the body.
                    DateTimeOffset Now = DateTimeOffset.Now;
                    // A new jar per call, attached to the handler below, collects the cookies the
                    // login response sets, so no cookies carry over between calls.
                    CookieContainer CookieJar = new CookieContainer();
                    // The handler and client are disposed at the end of each call.
                    using (SocketsHttpHandler Handler = System.Net.Http.HttpClientHandlers.Create())
                    {
                        Handler.CookieContainer = CookieJar;
                        using (HttpClient Client = System.Net.Http.HttpClientFactory.Create(Handler))
                        {
                            HttpResponseMessage Response = await Client.SendAsync(Request.ToHttpRequestMessage(),
                                Token).DefaultAwait();
                            string Content = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
                            Ret = AuthResponseJsons.Deserialize(Content, Now);

                            // Cookies are read only for replies that deserialize and pass IsValid;
                            // otherwise Ret is returned as deserialized, possibly null.
                            if (Ret != null && AuthResponseJsons.IsValid(Ret))
                            {
                                // Cookies are looked up by the request URI recorded on the
                                // response; if it is absent the result keeps no cookie values.
                                Uri RequestUri = Response.RequestMessage?.RequestUri;
                                if (RequestUri != null)
                                {
                                    CookieCollection Cookies = CookieJar.GetCookies(RequestUri);
                                    string DeviceId = Cookies[ApiClientTokenNames.Cookie_DeviceId]?.Value;
                                    string LeapAuth = Cookies[ApiClientTokenNames.Cookie_Auth].GetDecodedValue();
                                    // The with expression creates a copy of the record with the
                                    // two cookie values set, leaving the deserialized instance
                                    // unchanged.
                                    Ret = Ret with
                                    {
                                        Cookie_DeviceId = DeviceId,
                                        Cookie_LeapAuth = LeapAuth
                                    };
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                Ex.Ignore();
            }

            return Ret;
        }
    }
    /// <summary>
    /// Enables authentication with additional supplemental data such as Authorization Code from a
    /// OpenId Auth challenge subsequent to the original user login.
    /// </summary>
    public record CodeAuthRequest : AuthRequest
    {
        public required string Code { get; init; }
        public required string Code_Verifier { get; init; }
        /// <summary>
        /// Sends the app key but no app secret; redirect_uri and code_verifier are added only when
        /// they pass IsNotBlank, so an empty value is left out rather than sent.
        /// </summary>
        protected override object GetJsonContent()
        {
            Dictionary<string, object> Ret = new()
            {
                ["app_key"] = this.Application.Key,
                ["grant_type"] = "authorization_code",
                ["code"] = Code
            };
            if (this.Application.RedirectUri.IsNotBlank())
                Ret["redirect_uri"] = this.Application.RedirectUri;
            if (Code_Verifier.IsNotBlank())
                Ret["code_verifier"] = Code_Verifier;

            return Ret;
        }
    }

    /// <summary>
    /// Enables authentication of another application to migrate or "swap" LEAP desktop sessions with a WebBrowser/Chrome portal session
    /// </summary>
    public record TokenSwapAuthRequest : AuthRequest
    {
        public required string AccessToken { get; init; }
        public required string NewClientId { get; init; }
        protected override object GetJsonContent()
        {
            // The app key is not in this body; it travels in the basic authorization header added
            // by ToHttpRequestMessage, and the new client id is nested under context.
            return new Dictionary<string, object>
            {
                ["access_token"] = this.AccessToken,
                ["context"] = new Dictionary<string, object>
                {
                    ["client_id"] = this.NewClientId
                },
                ["grant_type"] = "migrate_session",
                ["scope"] = "user/read"
            };
        }
        /// <summary>
        /// Token swap calls using the standard JSON encoding and pass basic authorization to authenticate the new AppKey
        /// </summary>
        public override IHttpRequestMessageBuilder ToHttpRequestMessage()
        {
            // Reuses the base POST and JSON body and only adds the header built from the
            // application key and secret.
            string AppAuth = BasicAuthorization.GetValue(this.Application.Key, this.Application.Secret);
            return base.ToHttpRequestMessage()
                .BasicAuthorization(AppAuth);

        }
    }
    public record RefreshAuthRequest : AuthRequest
    {
        public required string Refresh_Token { get; init; }
        public required string Code_Verifier { get; init; }
        protected override object GetJsonContent()
        {
            Dictionary<string, object> Ret = new Dictionary<string, object>();
            Ret["app_key"] = this.Application.Key;
            Ret[JsonConstants.App_Secret] = this.Application.Secret;
            Ret[JsonConstants.Refresh_Token] = this.Refresh_Token;
            // The same constant serves as the refresh token key and as the grant type value.
            Ret["grant_type"] = JsonConstants.Refresh_Token;
            string Verifier_B = this.Code_Verifier;
            // Unlike CodeAuthRequest, the verifier is added whenever it is not null, so an empty
            // string is still sent.
            if (Verifier_B != null)
                Ret["code_verifier"] = Verifier_B;

            return Ret;
        }
    }
    public record UserAuthRequest : AuthRequest
    {
        public required string Device_Id { get; init; }
        public required string User_Name { get; init; }
        public required string User_Password { get; init; }
        /// <summary>
        /// Keys for device id, user name and password come from nameof, so renaming those
        /// properties changes the JSON field names sent.
        /// </summary>
        protected override object GetJsonContent()
        {
            return new Dictionary<string, object>
            {
                ["app_key"] = this.Application.Key,
                [JsonConstants.App_Secret] = this.Application.Secret,
                 [nameof(this.Device_Id)] = this.Device_Id,
                [nameof(this.User_Name)] = this.User_Name,
                [nameof(this.User_Password)] = this.User_Password,
                ["grant_type"] = JsonConstants.Password,
                ["scope"] = "user/read"
            };
        }
    }

    public record AuthRequestJson : JsonRecord
    {
        public string Grant_Type { get; init; }

        /// <summary>
        /// Auth Code from WebBrowser OAuth challenge.
        /// </summary>
        public string Code { get; init; }

        /// <summary>
        /// Because PKCE code challenge was sent to web login then code verifier must be sent to confirm the challenge was resolved.
        /// </summary>
        public string Code_Verifier { get; init; }

        public string Client_Id { get; init; }

        public string Redirect_Uri { get; init; }

        /// <summary>
        /// The debugger display shows the grant type as the type part and the redirect URI as the
        /// data part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Grant_Type)
                .Data.Add(Redirect_Uri);
        }
    }

    /// <summary>
    /// Subclasses supply only the body through GetJsonContent; the required Application provides
    /// the shard login host for the URL and the key and secret used in bodies or headers.
    /// </summary>
    public abstract record AuthRequest : DisplayRecord
    {
        protected abstract object GetJsonContent();
        public required Application Application { get; init; }
        public virtual IHttpRequestMessageBuilder ToHttpRequestMessage()
        {
            // GetJsonContent runs on every call, so each built message gets a freshly built body.
            object Content = GetJsonContent();
            // The URL is the login host concatenated directly with the endpoint path, so any
            // separator must come from one of those two values.
            return System.Net.Http.HttpRequestMessageBuilders.Default
                .Uri(this.Application.Shard.Host_Login + apiv1_authenticate_Constants.Endpoint)
                .HttpPost().JsonContent(Content);
        }
    }

    public static class AuthRequests
    {
        /// <summary>
        /// Returns null unless the application is given and user name, password and device id all
        /// pass IsNotBlank; callers must check for null.
        /// </summary>
        public static UserAuthRequest FromUser(Application App, string UserName, string Password, string DeviceId)
        {
            UserAuthRequest Ret = null;
            if (App != null &&
                UserName.IsNotBlank() &&
                Password.IsNotBlank() &&
                DeviceId.IsNotBlank())
            {
                Ret = new UserAuthRequest
                {
                    Application = App,
                    Device_Id = DeviceId,
                    User_Name = UserName,
                    User_Password = Password
                };
            }

            return Ret;
        }

        public static RefreshAuthRequest FromRefreshToken
            (Application App, string RefreshToken, string Code_Verifier)
        {
            RefreshAuthRequest Ret = null;
            // Only the application and refresh token are checked; Code_Verifier may be null, in
            // which case the request omits code_verifier.
            if (App != null &&
                RefreshToken.IsNotBlank())
            {
                Ret = new RefreshAuthRequest
                {
                    Application = App,
                    Refresh_Token = RefreshToken,
                    Code_Verifier = Code_Verifier
                };
            }

            return Ret;

        }
    }
}
