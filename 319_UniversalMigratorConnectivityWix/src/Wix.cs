/*
 * Builds an authenticated HTTP client for a REST API and typed endpoints that page through its
 * JSON results. ApiClient holds the current OAuth grant, and its request builder calls
 * ActionAuthorizationAsync on every request, which adds an authorization header from a valid
 * grant. If the grant has expired, it is refreshed under a lock and stored only if the new one is
 * valid. FromGrantAsync first probes the grant through a sender without retries, and only then
 * builds the retrying client. Endpoint<TJson> turns skip/limit or cursor paging into walkers that
 * fetch pages and decode them from ResponseJson.
 */
using System;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Nito.AsyncEx;
using System.Linq;

namespace UniversalMigrator.Connectivity.Wix
{
    /// <summary>
    /// The endpoint objects all point back to this instance, so they share its sender, builder and
    /// AccessToken. AccessToken is replaced in place whenever a refresh succeeds.
    /// </summary>
    public class ApiClient : System.DisplayClass
    {
        internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }

        internal IHttpRequestMessageBuilder Builder { get; }

        public Application App { get; }

        public OAuthGrantResponse AccessToken { get; private set; }

        public CampaignEndpoint Campaigns { get; }

        public ContactEndpoint Contacts { get; }

        public ContactLabelEndpoint ContactLabels { get; }

        public UserEndpoint Users { get; }

        public ApplicationEndpoint Application { get; }

        /// <summary>
        /// A new endpoint is built on each call and is not added to Endpoints, so
        /// Endpoint&lt;TJson&gt;() never returns it.
        /// </summary>
        public CampaignRecipientEndpoint CampaignRecipients(string CampaignId, CampaignRecipientActivity Activity)
        {
            return new CampaignRecipientEndpoint
            {
                ApiClient = this,
                CampaignId = CampaignId,
                Activity = Activity
            };
        }

        public ImmutableList<Endpoint> Endpoints { get; }

        /// <summary>
        /// Returns the first registered endpoint that derives from Endpoint&lt;TJson&gt;, or null
        /// if none does.
        /// </summary>
        public Endpoint<TJson> Endpoint<TJson>() where TJson : IHasId<string>
        {
            return Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
        }

        /// <summary>
        /// Makes refreshes run one at a time, so that concurrent requests holding an expired token
        /// cause a single refresh call.
        /// </summary>
        protected AsyncLock Grant_Lock { get; } = new AsyncLock();

        /// <summary>
        /// If Grant is null or invalid, SetGrant leaves AccessToken unset. TryGetGrantAsync then
        /// returns null and requests go out without an authorization header.
        /// </summary>
        protected ApiClient(Application App, OAuthGrantResponse Grant, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
        {
            this.App = App;
            SetGrant(Grant);
            this.Sender = Sender;

            // The authorization action runs each time a request is built, not once here, so a
            // refreshed token is used by later requests.
            Builder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);

            Application = new ApplicationEndpoint
            {
                ApiClient = this
            };

            Campaigns = new CampaignEndpoint
            {
                ApiClient = this
            };

            Contacts = new ContactEndpoint
            {
                ApiClient = this
            };

            ContactLabels = new ContactLabelEndpoint
            {
                ApiClient = this
            };

            Users = new UserEndpoint
            {
                ApiClient = this
            };

            Endpoints = [Application, Campaigns, Contacts, ContactLabels, Users];
        }

        /// <summary>
        /// A null or invalid grant is ignored and the previous one is kept. After a failed refresh,
        /// the old expired grant therefore stays in place and the next request tries to refresh
        /// again.
        /// </summary>
        internal void SetGrant(OAuthGrantResponse Grant)
        {
            if (Grant is not null &&
                Grant.IsValid())
            {
                AccessToken = Grant;
            }
        }

        /// <summary>
        /// IsValid returns false for null. A null AccessToken therefore skips both branches, and
        /// the method returns null without trying to refresh.
        /// </summary>
        private async Task<OAuthGrantResponse> TryGetGrantAsync()
        {
            OAuthGrantResponse ret = null;

            if (AccessToken.IsValid())
            {
                ret = AccessToken;
            }
            else if (AccessToken is not null)
            {
                // The grant is checked again after the lock is taken, because another caller may
                // have refreshed it while this one waited.
                using var @lock = await Grant_Lock.LockAsync();

                if (AccessToken.IsValid())
                {
                    ret = AccessToken;
                }
                else
                {
                    // The refresh result is returned even if it is invalid. SetGrant only stores
                    // it when it is valid.
                    ret = await AuthorizationEndpoint.RefreshAsync(App,
                        AccessToken);

                    SetGrant(ret);
                }
            }

            return ret;
        }

        private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
        {
            var Grant = await TryGetGrantAsync();

            var AccessToken = Grant?.Access_Token;

            if (AccessToken is not null)
            {
                Input.AddAuthorizationHeader(AccessToken);
            }
        }

        /// <summary>
        /// Returns null when Grant is null, when the probe request throws, or when the probe
        /// returns null. The probe client has no retries, so a bad grant fails quickly. The client
        /// that is returned is a second instance whose sender retries on HTTP status errors and on
        /// exceptions.
        /// </summary>
        public static async Task<ApiClient> FromGrantAsync(Application App, OAuthGrantResponse Grant, CancellationToken Token = default)
        {
            ApiClient ret = null;

            var IsValid = false;

            if (Grant is not null)
            {
                try
                {
                    var Sender = HttpRequestMessageSenders.SendUsingHttpClient();

                    var Temp = new ApiClient(App, Grant, Sender);

                    if (await Temp.Application.GetAsync(Token) is not null)
                    {
                        IsValid = true;
                    }
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                }

                if (IsValid)
                {
                    var Sender = HttpRequestMessageSenders
                        .SendUsingHttpClient()
                        .RetryOnHttpStatusErrors()
                        .RetryOnException();

                    ret = new ApiClient(App, Grant, Sender);
                }
            }

            return ret;
        }
    }

    public record Application : DisplayRecord
    {
        /// <summary>
        /// Defaults to Shards.None until a shard is assigned.
        /// </summary>
        public Shard Shard { get; init; } = Shards.None;

        public string Name { get; init; } = string.Empty;

        public string Key { get; init; } = string.Empty;

        public string Secret { get; init; } = string.Empty;

        public string RedirectUri { get; init; } = string.Empty;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Shard.HostName)
                .Id.Add(Key)
                .Data.Add(Name)
                .Postfix.Add(RedirectUri);
        }
    }

    public static class AuthorizationUrl
    {
        public static string ForApplication(Application App, string RedirectUri = null, string State = null)
        {
            if (RedirectUri is null)
            {
                RedirectUri = App.RedirectUri;
            }

            if (State is null)
            {
                State = string.Empty;
            }

            var EncodedRedirectUri =
                System.Web.HttpUtility.UrlEncode(RedirectUri);

            var EncodedState =
                System.Web.HttpUtility.UrlEncode(State);

            return
                $"/a/oauth2/authorize?response_type=code&client_id={App.Key}&redirect_uri={EncodedRedirectUri}&state={EncodedState}";
        }
    }

    public record OAuthGrantResponse : DisplayRecord
    {
        public string Access_Token { get; init; } = string.Empty;

        public string Refresh_Token { get; init; } = string.Empty;

        public DateTimeOffset Expires_At { get; init; }
    }

    public static class OAuthGrantResponseExtensions
    {
        /// <summary>
        /// All four conditions must hold. The expiry check is strict, so a grant whose Expires_At
        /// equals the current time already counts as invalid.
        /// </summary>
        public static bool IsValid(this OAuthGrantResponse This)
        {
            return
                This is not null &&
                This.Access_Token.IsNotBlank() &&
                This.Refresh_Token.IsNotBlank() &&
                DateTimeOffset.Now < This.Expires_At;
        }
    }

    public static class OAuthApplicationExtensions
    {
        /// <summary>
        /// Exchanges an authorization code for a grant through
        /// AuthorizationEndpoint.AuthorizeAsync, passing only the application and the code.
        /// </summary>
        public static Task<OAuthGrantResponse> OAuth_Step3Async(Application This, string OAuthCode, string App_Key, string App_Secret, string RedirectUri)
        {
            return AuthorizationEndpoint.AuthorizeAsync(
                This,
                OAuthCode
            );
        }
    }

    internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
    {
        /// <summary>
        /// Case-insensitive matching lets a property such as Access_Token bind to a JSON key
        /// "access_token". Enums are read and written as their names, and null properties are left
        /// out when writing.
        /// </summary>
        protected override JsonSerializerOptions GetOptions()
        {
            return new JsonSerializerOptions()
            {
                PropertyNameCaseInsensitive = true,
                DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
                Converters = {
                    new JsonStringEnumConverter()
                }
            };
        }
    }

    public static class ConfiguredJsonSerializers
    {
        public static ConfiguredJsonSerializer Default { get; } =
            CustomJsonSerializer.Instance;
    }

    public abstract class Endpoint<TJson> : Endpoint
    {
        protected abstract IAsyncEnumerable<TJson> ListAsyncInternal(
            CancellationToken Token);

        public IAsyncEnumerable<TJson> ListAsync(
            CancellationToken Token = default)
        {
            return ListAsyncInternal(Token);
        }

        /// <summary>
        /// Defaults to 1000 items per page; subclasses can override it, for example to return
        /// PageSize_Small.
        /// </summary>
        protected virtual long GetPageSize()
        {
            return PageSize_Large;
        }

        /// <summary>
        /// Page indexes are turned into offsets: page 2 with a page size of 1000 requests skip=2000
        /// and limit=1000. Offsets do not depend on earlier responses, so a concurrent walker can
        /// fetch pages in any order.
        /// </summary>
        protected ConcurrentPageWalker<TJson> GetSkipPagesAsync(
            string Uri, CancellationToken Token)
        {
            var PageSize = GetPageSize();

            return new ConcurrentPageWalker<int, TJson>
            {
                GetPageAsync = async (x) =>
                {
                    var r = await GetPageAsync(
                        Uri,
                        x.Page * PageSize,
                        PageSize,
                        Token
                    );

                    return new GetPageResponse<TJson>
                    {
                        Values = r
                    };
                }
            };
        }

        /// <summary>
        /// Here x.Page is a cursor string, so each page can only be requested after the previous
        /// page has supplied its Next cursor. This is why a linear walker is used.
        /// </summary>
        protected LinearCursorWalker<TJson> GetCursorPagesAsync(
            string Uri,
            CancellationToken Token)
        {
            var PageSize = GetPageSize();

            return new LinearCursorWalker<TJson>
            {
                GetPageAsync = async (x) =>
                {
                    var r = await GetPageAsync(
                        Uri, x.Page, PageSize, Token);

                    return r;
                }
            };
        }

        /// <summary>
        /// A null cursor is sent as an empty parameter, which requests the first page. Next comes
        /// from the response's paging metadata and is null when the metadata or cursor is missing.
        /// </summary>
        protected virtual async Task<GetCursorResponse<string, TJson>> GetPageAsync(
            string Uri,
            string Cursor,
            long Take,
            CancellationToken Token)
        {
            var Query = new Dictionary<string, string>
            {
                [Resources.cursor_name] = Cursor ?? string.Empty,
                [Resources.alt_limit_name] = $"{Take}"
            };

            // Adds the query parameters to Uri, which must be absolute for UriBuilder to accept
            // it.
            var FinalUri = new UriBuilder(Uri)
                .WithParameter(Query)
                .Uri.ToString();

            var Response =
                await GetResponseAsync(
                    FinalUri,
                    Token);

            return new()
            {
                Next = Response?.PagingMetadata?.Cursors?.Next,
                Values = Response.ToImmutableArray<TJson>()
            };
        }

        /// <summary>
        /// Offset variant: returns only the decoded items and no cursor, since the caller computes
        /// the next Skip itself.
        /// </summary>
        protected virtual async Task<ImmutableArray<TJson>> GetPageAsync(
            string Uri,
            long Skip,
            long Take,
            CancellationToken Token)
        {
            var Query = new Dictionary<string, string>
            {
                [Resources.skip_name] = $"{Skip}",
                [Resources.alt_limit_name] = $"{Take}"
            };

            var FinalUri = new UriBuilder(Uri)
                .WithParameter(Query)
                .Uri.ToString();

            var Response =
                await GetResponseAsync(
                    FinalUri,
                    Token);

            return Response.ToImmutableArray<TJson>();
        }

        protected Task<ResponseJson> GetResponseAsync(
            string Uri, CancellationToken Token)
        {
            return this.GetJsonAsync<ResponseJson>(Uri, Token);
        }

        /// <summary>
        /// Fetches a collection response and returns its first element as T, for lookups that
        /// expect a single item.
        /// </summary>
        protected async Task<T> GetResponseItemAsync<T>(
            string Uri, CancellationToken Token)
        {
            var Response =
                await GetResponseAsync(
                    Uri,
                    Token);

            return Response.FirstOrDefault<T>();
        }

        protected Endpoint()
        {
        }

        /// <summary>
        /// Shared limits for the page-size setting: 1000 by default, 100 for endpoints that
        /// override GetPageSize.
        /// </summary>
        protected static long PageSize_Large { get; } = 1000;

        protected static long PageSize_Small { get; } = 100;
    }
}
