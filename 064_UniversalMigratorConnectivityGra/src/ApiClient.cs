/*
 * Wraps a Microsoft Graph client built from either an interactive authorization code or a
 * service-account client secret, and keeps the credentials that produced it. Both factories build
 * the same HTTP pipeline through CreateGraphServiceClient. Each then makes one probe call and
 * returns the wrapper only when that call yields a non-blank Id; otherwise it returns null. Later
 * calls branch on whether ServiceAccount has a non-blank ClientId, choosing service-principal
 * lookup and geo site listing over Me and local listing. FromCodeAsync rethrows failures, while
 * FromServiceAccountAsync catches them without rethrowing.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;

using Azure.Core;
using Azure.Identity;

using System.Net;
using System.Collections.Immutable;
using Microsoft.Kiota.Http.HttpClientLibrary.Middleware.Options;
using System.Net.Http;


namespace UniversalMigrator.Connectivity.Graph
{
    public class ApiClient : DisplayClass
    {
        /// <summary>
        /// FromServiceAccountAsync always fills this with Shards.Default; FromCodeAsync uses the
        /// caller's shard.
        /// </summary>
        public Shard Shard { get; }
        public ApiClientApplication? Application { get; }
        /// <summary>
        /// Null for code-based clients; when set, its ClientId switches GetCurrentUserAsync and
        /// ListSitesAsync to their app-only branches.
        /// </summary>
        public ServiceAccountApiClientToken? ServiceAccount { get; }
        public GraphServiceClient Client { get; }

        /// <summary>
        /// Private so that instances come only from the factories, which validate the client with a
        /// probe call first.
        /// </summary>
        private ApiClient(Shard Shard, ApiClientApplication? Application, ServiceAccountApiClientToken? ServiceAccount, GraphServiceClient Client)
        {
            this.Shard = Shard;
            this.Application = Application;
            this.ServiceAccount = ServiceAccount;
            this.Client = Client;
        }

        public async Task<DirectoryObject?> GetCurrentUserAsync(CancellationToken Token = default)
        {
            DirectoryObject? ret = default;
            var clientId = ServiceAccount?.ClientId;
            // App-only tokens have no signed-in user, so the identity is looked up as the service
            // principal registered under the client id instead of /me.
            if (clientId != null && clientId.IsNotBlank())
            {
                ret = await Client.ServicePrincipalsWithAppId(clientId).GetAsync(null, Token).DefaultAwait();
            }
            else
            {
                ret = await Client.Me.GetAsync(null, Token).DefaultAwait();
            }
            return ret;
        }

        public IAsyncEnumerable<Site> ListSitesAsync(CancellationToken Token = default)
        {
            // This empty start value is always replaced by one of the branches below.
            var ret = AsyncEnumerable.Empty<Site>();
            var clientId = ServiceAccount?.ClientId;
            if (clientId != null && clientId.IsNotBlank())
            {
                ret = Client.Sites.ListGeoAsync(Token);
            }
            else
            {
                ret = Client.Sites.ListLocalAsync(Token);
            }

            return ret;
        }

        public static async Task<ApiClient?> FromCodeAsync(Shard Shard, ApiClientApplication Application, String Code, CancellationToken Token = default)
        {
            ApiClient? ret = null;
            try
            {
                // A null shard or application returns null without contacting Graph.
                if (Shard is not null && Application is not null)
                {
                    // AuthorizationCodeCredential redeems the code on the first token request, and
                    // the redirect URI must match the one used to obtain the code.
                    GraphServiceClient ServiceClient = CreateGraphServiceClient(new AuthorizationCodeCredential(Application.Tenant, Application.Key, Application.Secret, Code, new AuthorizationCodeCredentialOptions()
                    {
                        RedirectUri = new Uri(Application.RedirectUri),
                    }));
                    var tret = new ApiClient(Shard, Application, null, ServiceClient);
                    // This first request is what actually redeems the code; a null user or blank
                    // Id leaves the result null.
                    if (((await tret.GetCurrentUserAsync(Token).DefaultAwait()))?.Id is string Id && Id.IsNotBlank())
                    {
                        ret = tret;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Ignore();
                // Rethrown, so callers see authentication and network failures instead of a null
                // result.
                throw;
            }
            return ret;
        }

        private static GraphServiceClient CreateGraphServiceClient(TokenCredential C)
        {
            var Provider = new Microsoft.Kiota.Authentication.Azure.AzureIdentityAuthenticationProvider(C);

            // A 500 is retried while Retry is below 3 and a 429 while it is below 100; every other
            // status returns false and is not retried by this delegate.
            var Handlers = Microsoft.Kiota.Http.HttpClientLibrary.KiotaClientFactory.CreateDefaultHandlers([new RetryHandlerOption()
            {
                ShouldRetry = (Delay, Retry, Request) =>
                {
                    bool ret = false;
                    if (Request.StatusCode == HttpStatusCode.InternalServerError && Retry < 3)
                    {
                        ret = true;
                    }
                    else if (Request.StatusCode == HttpStatusCode.TooManyRequests && Retry < 100)
                    {
                        ret = true;
                    }

                    return ret;
                }
            }.SetMaxRetry(null)]);

            // Added after the defaults, so it runs last among the delegating handlers.
            Handlers.Add(new GraphTelemetryHandler());

            List<DelegatingHandler> Handles= [.. Handlers];

            var primaryHttpHandler = HttpClientHandlers.Create();
            // Redirect responses are passed back up through the delegating handlers instead of
            // being followed by this handler.
            primaryHttpHandler.AllowAutoRedirect = false;
            primaryHttpHandler.AutomaticDecompression = DecompressionMethods.All;

            // Pooled connections are recycled after one minute, so DNS changes are picked up by
            // new connections.
            primaryHttpHandler.PooledConnectionLifetime = System.TimeSpan.FromMinutes(1);

            var HttpClient = GraphClientFactory.Create(
                    handlers: Handles,
                    finalHandler: primaryHttpHandler);

            HttpClientFactory.ApplyDefaults(HttpClient);

            var ret = new GraphServiceClient(new BaseGraphRequestAdapter(Provider, httpClient: HttpClient));
            
            
            return ret;
        }

        public static async Task<ApiClient?> FromServiceAccountAsync(ServiceAccountApiClientToken ApiToken, CancellationToken Token = default)
        {
            ApiClient? ret = default;
            try
            {
                if (ApiToken != null)
                {
                    String tenantid = ApiToken.TenantId;
                    String clientId = ApiToken.ClientId;
                    String clientSecret = ApiToken.ClientSecret;

                    // A null AuthorityHost falls back to the public Azure cloud.
                    GraphServiceClient ServiceClient = CreateGraphServiceClient(new ClientSecretCredential(tenantid, clientId, clientSecret, new ClientSecretCredentialOptions() { AuthorityHost = ApiToken.AuthorityHost ?? AzureAuthorityHosts.AzurePublicCloud }));


                    var tret = new ApiClient(Shards.Default, null, ApiToken, ServiceClient);
                    // Probes the service principal directly, even when ClientId is blank, where
                    // GetCurrentUserAsync would have fallen back to Me.
                    if (((await tret.Client.ServicePrincipalsWithAppId(ApiToken.ClientId).GetAsync(null, Token).DefaultAwait()))?.Id is string Id && Id.IsNotBlank())
                    {
                        ret = tret;
                    }
                }
            }
            catch (Exception ex)
            {
                // Swallowed: any failure, including bad secrets, ends with a null result.
                ex.Ignore();
            }
            return ret;
        }


        /// <summary>
        /// Returns the WebUrl of any BaseItem, such as a Site or DriveItem, or an empty string when
        /// that URL is null or the input is not a BaseItem.
        /// </summary>
        public String GetViewUrl(Object Input)
        {
            String ret;
            if (Input is BaseItem BaseItem)
            {
                ret = BaseItem.WebUrl ?? String.Empty;
            }
            else
            {
                ret = String.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Always empty, whatever the input.
        /// </summary>
        public String GetApiUrl(Object Input)
        {
            return String.Empty;
        }
    }

    /// <summary>
    /// Settings for the authorization-code flow: FromCodeAsync reads Tenant, Key, Secret and
    /// RedirectUri, and the debugger display shows Name.
    /// </summary>
    public record ApiClientApplication : DisplayRecord
    {
        public required String Name { get; init; }
        public required String Tenant { get; init; }
        public required String Key { get; init; }
        public required String Secret { get; init; }
        public required String RedirectUri { get; init; }

        public required ImmutableArray<string> Scopes { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
        }
    }


    public abstract record ApiClientToken : DisplayRecord
    {

    }

    /// <summary>
    /// Client-secret credentials for FromServiceAccountAsync; ClientId also picks the app-only
    /// branches of ApiClient.
    /// </summary>
    public record ServiceAccountApiClientToken : ApiClientToken
    {
        public required String TenantId { get; init; }
        public required String ClientId { get; init; }
        public required String ClientSecret { get; init; }
        public required Uri AuthorityHost { get; init; }

    }

    public static class ApiDefaults
    {
        public static Int32 PageSize { get; } = 500;
        public static Int32 MaxResults { get; } = 9999;
        public static Int32 MaxOffset { get; } = 9999;
        public static Int32 LookAhead_None { get; } = 1;

    }

}
