/*
 * Creates authenticated API clients for a shard and exposes the service's endpoints (users,
 * queries, binders, clients, documents, notes, resources) through one ApiClient instance. Each
 * factory path ends in FromApiClientTokenAsync, which first checks the token by requesting the
 * current user with a non-retrying sender. Only if that check returns a non-blank name does it
 * build the retrying senders and the final client. Every endpoint gets the finished instance
 * through its ApiClient property. Authenticated requests reach the token through
 * ActionAuthorizationAsync.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LandeDex
{
    /// <summary>
    /// Provides methods for interacting with the Fortra LandeDex API, including querying, 
    /// binding, and managing clients and documents.
    /// </summary>
    public class ApiClient : DisplayClass
    {
        /// <summary>
        /// Gets the Shard.
        /// </summary>
        /// <remarks>
        /// This property represents the shard.
        /// </remarks>
        /// <value>
        /// The shard.
        /// </value>
        public Shard Shard { get; }

        /// <summary>
        /// Gets the Application.
        /// </summary>
        /// <value>
        /// The application.
        /// </value>
        public ApiClientApplication? Application { get; }

        /// <summary>
        /// Gets the AccessToken.
        /// </summary>
        public ApiClientToken? AccessToken { get; }

        /// <summary>
        /// The four senders share one HttpClient when built by FromApiClientTokenAsync.
        /// DefaultSender and BlobSender retry on HTTP status errors and exceptions,
        /// DefaultSender500 retries on temporary status codes other than 500, and QuickSender sends
        /// once with no retry.
        /// </summary>
        internal System.Net.Http.IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
        internal System.Net.Http.IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender500 { get; }
        internal System.Net.Http.IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
        internal System.Net.Http.IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender { get; }

        /// <summary>
        /// AuthenticatedBuilder runs the access token's ApplyToAsync on each request it builds,
        /// while UnauthenticatedBuilder is the plain default builder with no authorization step.
        /// </summary>
        internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
        internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

        public UserEndpoint User { get; }
        public QueryEndpoint Query { get; }
        public BinderEndpoint Binder { get; }
        public BinderCategoryEndpoint BinderCategory { get; }
        public BinderNodeEndpoint BinderNode { get; }
        public BinderTypeEndpoint BinderType { get; }
        public ClientEndpoint Client { get; }
        public ClientCustomFieldDefinitionEndpoint ClientCustomFieldDefinition { get; }
        public ClientEmailAddressEndpoint ClientEmailAddress { get; }
        public ClientTypeEndpoint ClientType { get; }
        public DocumentFileEndpoint DocumentFile { get; }
        public DocumentCategoryEndpoint DocumentCategory { get; }
        public NoteEndpoint Note { get; }
        public ResourceEndpoint Resource { get; }

        /// <summary>
        /// Holds every endpoint as object so GetTableEndpoint can search them by type.
        /// </summary>
        protected ImmutableArray<object> Endpoints { get; }

        /// <summary>
        /// Private, so instances come only from FromApiClientToken, which rejects a null shard or
        /// token before calling here.
        /// </summary>
        private ApiClient(


            Shard Shard,
            ApiClientToken AccessToken,
            ApiClientApplication? Application,

            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender500,
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender)
        {
            this.Shard = Shard;
            this.AccessToken = AccessToken;
            this.Application = Application;

            this.DefaultSender = DefaultSender;
            this.DefaultSender500 = DefaultSender500;
            this.QuickSender = QuickSender;
            this.BlobSender = BlobSender;

            this.AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
            this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

            
            User = new UserEndpoint() { ApiClient = this };
            Query = new QueryEndpoint() { ApiClient = this };
            Binder = new BinderEndpoint() { ApiClient = this };
            BinderCategory = new BinderCategoryEndpoint() { ApiClient = this };
            BinderNode = new BinderNodeEndpoint() { ApiClient = this };
            BinderType = new BinderTypeEndpoint() { ApiClient = this };
            Client = new ClientEndpoint() { ApiClient = this };
            ClientCustomFieldDefinition = new ClientCustomFieldDefinitionEndpoint() { ApiClient = this };
            ClientEmailAddress = new ClientEmailAddressEndpoint() { ApiClient = this };
            ClientType = new ClientTypeEndpoint() { ApiClient = this };
            DocumentCategory = new DocumentCategoryEndpoint() { ApiClient = this };
            DocumentFile = new DocumentFileEndpoint() { ApiClient = this };
            Note = new NoteEndpoint() { ApiClient = this };
            Resource = new ResourceEndpoint() { ApiClient = this };

            // Order matters: GetTableEndpoint returns the first match, so an endpoint listed
            // earlier wins if two derive from the same TableEndpointBase<T>.
            Endpoints =
            [
                User,
                Query,
                Binder,
                BinderCategory,
                BinderNode,
                BinderType,
                Client,
                ClientCustomFieldDefinition,
                ClientEmailAddress,
                ClientType,
                DocumentCategory,
                DocumentFile,
                Note,
                Resource
            ];
        }

        /// <summary>
        /// Gets the table endpoint for the specified element type.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <returns>The table endpoint for the element type.</returns>
        public TableEndpointBase<T>? GetTableEndpoint<T>()
        {
            // Returns null when no endpoint derives from TableEndpointBase<T> for the requested T.
            return Endpoints.OfType<TableEndpointBase<T>>().FirstOrDefault();
        }


        private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            // The null-forgiving operator holds because the only construction path refuses a null
            // token.
            await this.AccessToken!.ApplyToAsync(Input, Token);
        }

        /// <summary>
        /// The shard is taken from Auth, so a null Auth gives a null shard. FromApiClientToken then
        /// returns no candidate, the check fails, and the result is null.
        /// </summary>
        public static async Task<ApiClient?> FromAuthResponseAsync(
            AuthenticationEndpoint? Auth,
            AuthResponseJson Value,
            ApiClientApplication Application,
            CancellationToken Token = default)
        {
            var Tokens = ApiClientTokens.Create(Value);
            return await FromApiClientTokenAsync(Auth?.Shard, Tokens, Application, Token);
        }

        public static async Task<ApiClient?> FromCodeAsync(
            AuthenticationEndpoint? Auth,
            ApiClientApplication Application,
            string Code,
            string Code_Verifier,
            CancellationToken Token = default)
        {
            ApiClient? Ret = null;
            // Exceptions here are passed to Ignore and then rethrown, so a failed code exchange
            // reaches the caller as an exception.
            try
            {
                var R1 = await Auth.AuthorizeCodeAsync(Application, Code, Code_Verifier, Token);
                Ret = await FromAuthResponseAsync(Auth, R1, Application, Token);
            }
            catch (Exception ex) { ex.Ignore(); throw; }
            return Ret;
        }

        public static async Task<ApiClient?> FromRefreshTokenAsync(
            AuthenticationEndpoint? Auth,
            ApiClientApplication Application,
            string RefreshToken,
            CancellationToken Token = default)
        {
            ApiClient? ret = null;
            // Unlike FromCodeAsync, exceptions here are swallowed, so a rejected refresh token
            // yields null rather than an exception.
            try
            {
                var R1 = await Auth.AuthorizeRefreshTokenAsync(Application, RefreshToken, Token);
                ret = await FromAuthResponseAsync(Auth, R1, Application, Token);
            }
            catch (Exception ex) { ex.Ignore(); }
            return ret;
        }

        public static Task<ApiClient?> FromAccessTokenAsync(Shard Shard,
            string Value,
            CancellationToken Token = default)
        {
            // Builds a client from a bare access token with no application, so Application stays
            // null on the result.
            var R1 = ApiClientTokens.FromAccessToken(Value);
            return FromApiClientTokenAsync(Shard, R1, null, Token);
        }

        public static async Task<ApiClient?> FromApiClientTokenAsync(
            Shard Shard,
            ApiClientToken ApiToken,
            ApiClientApplication? ApiApplication,
            CancellationToken Token = default)
        {
            ApiClient? ret = null;

            var Success = false;

            // One HttpClient backs the probe sender and every retrying sender built after a
            // successful check.
            HttpClient HttpClient = BlobHttpClientFactory.Create();
            var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);

            try
            {
                // All four slots get QuickSender, so the check request is sent once with no
                // retries and a bad token fails fast.
                var Candidate = FromApiClientToken(Shard, ApiToken, ApiApplication, QuickSender, QuickSender, QuickSender, QuickSender);
                if (Candidate is not null)
                {
                    // Success needs a non-null, non-blank user name. A null user, a blank name, or
                    // any exception leaves Success false and the method returns null.
                    var Name = (await Candidate.User.GetCurrentUserAsync(Token))?.Name;
                    if (Name is not null && Name.IsNotBlank()) { Success = true; }
                }
            }
            catch (Exception ex) { ex.Ignore(); }

            if (Success)
            {
                var DefaultSender = HttpRequestMessageSenders
                    .SendUsingHttpClient(HttpClient)
                    .RetryOnHttpStatusErrors()
                    .RetryOnException();

                // Temporary status codes minus 500, so a 500 response comes back to the caller at
                // once instead of being retried.
                var DefaultSender500 = HttpRequestMessageSenders
                    .SendUsingHttpClient(HttpClient)
                    .RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except([HttpStatusCode.InternalServerError])) // Don't include StatusCodes.InternalServerError, which is the 500 status here that we are working around
                    .RetryOnException();

                var DocumentSender = HttpRequestMessageSenders
                    .SendUsingHttpClient(HttpClient)
                    .RetryOnHttpStatusErrors()
                    .RetryOnException();

                // QuickSender stays non-retrying in the final client, and DocumentSender fills the
                // BlobSender slot.
                ret = FromApiClientToken(Shard, ApiToken, ApiApplication, DefaultSender, DefaultSender500, QuickSender, DocumentSender);
            }

            return ret;
        }

        public static ApiClient? FromApiClientToken(
            Shard Shard,
            ApiClientToken ApiToken,
            ApiClientApplication? ApiApplication,

            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender500,
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender)
        {
            ApiClient? ret = null;
            // A null shard or token gives null instead of a client, so callers must check the
            // result.
            if (Shard is not null && ApiToken is not null)
            {
                ret = new ApiClient(Shard, ApiToken, ApiApplication, DefaultSender, DefaultSender500, QuickSender, DocumentSender);
            }
            return ret;
        }


        public string GetViewUrl(object? Input) => "";
        public string GetApiUrl(object Input) => "";
    }
}
