/*
 * Builds an authenticated client for one shard from a session token and exposes export, report and
 * user endpoints that all share its HTTP sender and request builder. FromAccessTokenAsync first
 * checks the token with a fast client that does not retry, by asking for the current user. Only
 * when that user has a non-blank email does it build a second client whose sender retries on HTTP
 * status errors and on exceptions. Both clients take their cookies from the token, scoped to the
 * shard host and marked secure and HTTP-only. The constructor also creates a keep-alive service
 * whose keep-alive action requests the current user.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http;
using System.Net;
using Resources;

namespace UniversalMigrator.Connectivity.EBillity
{
    public class ApiClient : DisplayClass
    {
        public Shard    Shard   { get; }
        public ApiClientToken AccessToken { get; }

        internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpClient { get; }

        internal IHttpRequestMessageBuilder HttpRequestBuilder { get; }

        private ApiClientKeepAliveService KeepAliveService { get; }

        public ExportEndpoint  Exports   { get; }
        public ReportEndpoint  Reports   { get; }
        public UserEndpoint    Users     { get; }

        /// <summary>
        /// The endpoints receive this instance and reach Shard, HttpClient and HttpRequestBuilder
        /// through it. The keep-alive service is created last, after every property has been
        /// assigned.
        /// </summary>
        public ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpClient, IHttpRequestMessageBuilder HttpRequestBuilder)
        {
            this.Shard              = Shard;
            this.AccessToken        = AccessToken;
            this.HttpClient         = HttpClient;
            this.HttpRequestBuilder = HttpRequestBuilder;
            this.Exports            = new ExportEndpoint { ApiClient = this };
            this.Reports            = new ReportEndpoint { ApiClient = this };
            this.Users              = new UserEndpoint   { ApiClient = this };
            this.KeepAliveService   = new ApiClientKeepAliveService(this);
        }

        /// <summary>
        /// Returns null when Shard or ApiToken is null, when the probe throws, or when the current
        /// user or its email is null or blank. A cancelled Token also yields null, because the
        /// cancellation exception is caught and ignored along with any other.
        /// </summary>
        public static async Task<ApiClient> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
        {
            ApiClient ret       = null;
            Boolean   Success   = false;

            if(Shard != null && ApiToken != null)
            {
                try
                {
                    // The probe sends once without retries, so a bad or expired session fails
                    // quickly instead of being retried.
                    var fast        = FromSessionToken_Fast(Shard, ApiToken);

                    if(fast != null)
                    {
                        var user    = await fast.Users.GetCurrentUserAsync(Token);
                        var email   = user?.Email;

                        if(email != null && email.IsNotBlank())
                        {
                            Success = true;
                        }
                    }
                }
                catch(Exception ex)
                {
                    ex.Ignore();
                }

                if(Success)
                {
                    // A new client is built instead of reusing the probe client, so the returned
                    // instance carries the retrying sender.
                    ret = FromSessionToken_Reliable(Shard, ApiToken);
                }
            }

            return(ret);
        }

        private static ApiClient FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
        {
            var client          = CreateHttpClient(Shard, ApiToken);
            var result          = client.SendUsingHttpClient();

            return(FromSessionToken(Shard, ApiToken, result));
        }

        private static ApiClient FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken)
        {
            var client          = CreateHttpClient(Shard, ApiToken);
            var result          = client.SendUsingHttpClient()
                                        .RetryOnHttpStatusErrors()
                                        .RetryOnException();

            return(FromSessionToken(Shard, ApiToken, result));
        }

        /// <summary>
        /// Each name/value pair from the token becomes a cookie for the shard's host name. The
        /// handler holds the container, so every request from this client carries those cookies.
        /// </summary>
        private static HttpClient CreateHttpClient(Shard Shard, ApiClientToken ApiToken)
        {
            var cookie_container        = new CookieContainer();
            
            foreach(var (Name, Value) in ApiToken.ToCookieDictionary())
            {
                var cookie      = new Cookie(Name, Value, StringTable.GetString13(), Shard.HostName);

                cookie.HttpOnly = true;
                cookie.Secure   = true;

                cookie_container.Add(cookie);
            }

            var handler = new SocketsHttpHandler
            {
                CookieContainer = cookie_container
            };

            var client = HttpClientFactory.Create(handler);

            return(client);
        }

        private static ApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
        {
            ApiClient ret = null;

            if(Shard != null && ApiToken != null)
            {
                // Every client built here uses the default request-message builder.
                ret = new ApiClient(Shard, ApiToken, Sender, HttpRequestMessageBuilders.Default);
            }

            return(ret);
        }
    }

    internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
    {
        public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient)
        {

        }

        /// <summary>
        /// The returned user is ignored; only the request itself matters.
        /// </summary>
        protected override async Task KeepAliveAsync(ApiClient ApiClient)
        {
            await ApiClient.Users.GetCurrentUserAsync();
        }
    }
}
