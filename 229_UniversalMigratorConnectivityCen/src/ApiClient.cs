/*
 * Builds an authenticated client for one shard and exposes the service's endpoint groups through
 * it. Every request built from its shared builder gets the token's cookies through
 * ActionAuthorizationAsync, and the endpoint objects hold a back-reference to this client so their
 * calls share its senders and token. Requests go through GetResponseAsync, and GetJsonAsync and
 * GetListAsync layer JSON parsing on top of it. FromAccessTokenAsync first checks the token with a
 * plain, non-retrying client by asking for the current user, and only on success builds the
 * retrying client that callers receive.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CenterBase
{
    public partial class ApiClient : DisplayClass
    {
        /// <summary>
        /// Its ApiHost supplies the referrer for every request and the base for GetViewUri.
        /// </summary>
        public Shard Shard { get; }
        public ApiClientToken AccessToken { get; }

        /// <summary>
        /// In clients built by FromSessionToken_Reliable, this sender retries on HTTP status errors
        /// and exceptions while BlobSender sends once; each call names which sender to use.
        /// </summary>
        public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
        public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender { get; }
        /// <summary>
        /// The base builder for requests; GetResponseAsync starts from its HttpGet when no builder
        /// is passed.
        /// </summary>
        public IHttpRequestMessageBuilder HttpRequestMessageBuilder { get; }

        public FieldDefinitionEndpoint FieldDefinitions { get; }
        public InvoicesEndpoint Invoices { get; }

        public ObjectDefinitionEndpoint ObjectDefinitions { get; }

        public ObjectInstanceEndpoint ObjectInstances { get; }

        public ObjectLinkEndpoint ObjectLinks { get; }
        public FileSystemEndpoint FileSystem { get; }
        public UserEndpoint Users { get; }
        public AttachmentEndpoint Attachments { get; }

        public CommunicationEndpoint Communications { get; }
        public CommunicationAttachmentEndpoint CommunicationAttachments { get; }

        /// <summary>
        /// Protected, so instances come from the static factories. Each endpoint is given this
        /// instance before the constructor returns.
        /// </summary>
        protected ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender)
        {
            this.Shard = Shard;
            this.AccessToken = AccessToken;
            this.DefaultSender = DefaultSender;
            this.BlobSender = BlobSender;
            // Hands ActionAuthorizationAsync to the builder as its authorization step.
            HttpRequestMessageBuilder = HttpRequestMessageBuilders.Default
                .ActionAuthorization(ActionAuthorizationAsync);

            FieldDefinitions = new FieldDefinitionEndpoint
            {
                ApiClient = this
            };
            Invoices = new InvoicesEndpoint
            {
                ApiClient = this
            };
            ObjectDefinitions = new ObjectDefinitionEndpoint
            {
                ApiClient = this
            };
            ObjectInstances = new ObjectInstanceEndpoint
            {
                ApiClient = this
            };
            ObjectLinks = new ObjectLinkEndpoint
            {
                ApiClient = this
            };
            FileSystem = new FileSystemEndpoint
            {
                ApiClient = this
            };
            Users = new UserEndpoint
            {
                ApiClient = this
            };
            Attachments = new AttachmentEndpoint
            {
                ApiClient = this
            };
            Communications = new CommunicationEndpoint
            {
                ApiClient = this
            };
            CommunicationAttachments = new CommunicationAttachmentEndpoint
            {
                ApiClient = this
            };
        }

        /// <summary>
        /// Adds the token's name/value pairs from ApiClientToken.ToDictionary to the request as
        /// cookies.
        /// </summary>
        private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            
            Input
                .AddCookie(AccessToken
                    .ToDictionary(), true);
        }


        /// <summary>
        /// Returns the raw response without checking its status, so callers decide how to treat
        /// error codes.
        /// </summary>
        public async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, IEnumerable<KeyValuePair<string, string>> FormParams = null, IHttpRequestMessageBuilder Request = null, CancellationToken Token = default)
        {
            Request ??= HttpRequestMessageBuilder
                .HttpGet();

            var Referrer = Shard
                .ApiHost
                .AbsoluteUri();
            
            var Builder = Request
                .Uri(Uri)
                .Referrer(Referrer);

            // Only a null FormParams skips form content; an empty sequence still sets it.
            if (FormParams != null)
            {
                Builder = Builder
                    .FormContent(FormParams);
            }

            return await Sender.SendAsync(Builder, Token);
        }

        /// <summary>
        /// Reads the whole body as text and parses it with the shared serializer settings.
        /// </summary>
        public async Task<T> AcceptJsonAsync<T>(HttpResponseMessage Input, CancellationToken Token = default)
        {
            var Content = await Input.Content.ReadAsStringAsync(Token);

            return ConfiguredJsonSerializers.Default
                .Deserialize<T>(Content);
        }

        public async Task<T> GetJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, IEnumerable<KeyValuePair<string, string>> FormParams = null, IHttpRequestMessageBuilder Request = null, CancellationToken Token = default)
        {
            var Result = await GetResponseAsync(Sender, Uri, FormParams, Request, Token);
            return await AcceptJsonAsync<T>(Result, Token);
        }

        public async Task<ImmutableArray<T>> GetListAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, IEnumerable<KeyValuePair<string, string>> FormParams = null, IHttpRequestMessageBuilder Request = null, CancellationToken Token = default)
        {
            // Starts empty so a null document or a non-array root gives an empty result instead of
            // a parse error. For example, a root of {"error":1} has ValueKind Object and returns
            // empty, while [{…},{…}] gives two items.
            ImmutableArray<T> Return = [];
            var Json = await GetJsonAsync<JsonDocument>(Sender, Uri, FormParams, Request, Token);
            if (Json?.RootElement.ValueKind == JsonValueKind.Array)
            {
                Return = ConfiguredJsonSerializers.Default
                    .Deserialize<ImmutableArray<T>>(Json);
            }

            return Return;
        }

        /// <summary>
        /// Returns null when the check fails for any reason, including a thrown exception, a null
        /// shard or token, or a blank user id.
        /// </summary>
        public static async Task<ApiClient> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
        {
            ApiClient ret = default;

            var Success = false;
            try
            {
                // The probe client is used only for this check and is then dropped.
                var FastClient = FromSessionToken_Fast(Shard, ApiToken);
                if (FastClient is { })
                {
                    var Result = await FastClient.Users.GetCurrentUserAsync(Token);
                    var UserId = Result?.UserId;

                    // A null result, a missing UserId or a blank one all leave Success false.
                    if (UserId is { } && UserId.IsNotBlank())
                    {
                        Success = true;
                    }
                }
            }
            catch (Exception Input)
            {
                Input.Ignore();
            }

            if (Success)
            {
                // A new client with retrying senders is built here; it is not the probe client.
                ret = FromSessionToken_Reliable(Shard, ApiToken);
            }

            return ret;
        }

        private static ApiClient FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
        {
            var Sender = HttpRequestMessageSenders
                .SendUsingHttpClient();
            return FromSessionToken(Shard, ApiToken, Sender, Sender);
        }

        private static ApiClient FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken)
        {
            // Wraps the HttpClient sender with retry on HTTP status errors and then retry on
            // exceptions.
            var Sender = HttpRequestMessageSenders
                .SendUsingHttpClient()
                .RetryOnHttpStatusErrors()
                .RetryOnException();
            
            // A separate, unwrapped sender, so blob transfers are not retried.
            var BlobSender = HttpRequestMessageSenders
                .SendUsingHttpClient();

            return FromSessionToken(Shard, ApiToken, Sender, BlobSender);
        }
        
        private static ApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender)
        {
            ApiClient ret = null;
            // Either argument being null yields null instead of a client.
            if (Shard is { } && ApiToken is { })
            {
                ret = new ApiClient(Shard, ApiToken, DefaultSender, BlobSender);
            }

            return ret;
        }

        /// <summary>
        /// Gives "" for a blank id; otherwise the API host's absolute URI with "#/object_instance/"
        /// plus the id, so id 42 ends in "#/object_instance/42".
        /// </summary>
        public string GetViewUri(string Id)
        {
            var ret = "";
            if (Id.IsNotBlank())
            {
                ret = Shard
                    .ApiHost
                    .AbsoluteUri("#/object_instance/" + Id);
            }

            return ret;
        }
    }
}
