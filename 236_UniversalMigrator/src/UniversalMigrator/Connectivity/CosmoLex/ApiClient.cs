/*
 * Builds authenticated HTTP GET requests against the host named by a shard and deserializes the
 * JSON replies, exposing one endpoint object per resource type, each holding a back-reference to
 * the client. Instances come only from the static factories: the password factory posts a login
 * form, reads access and refresh tokens from the reply, and hands them to the token factory. That
 * factory probes the current user through a plain sender and, if that succeeds, builds the final
 * client over a retrying sender. Every request starts from CreateBuilder, gets its URL from
 * AbsoluteUri, and goes out through HttpRequestMessageSender.
 */
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Master HTTP client for making API requests to various CosmoLex endpoints.
/// With a variety of extensions on top.
/// </summary>
public class ApiClient : DisplayClass
{
    /// <summary>
    /// <b>REQUIRED:</b> Indicates the region and associated system that the user is connecting to.
    /// </summary>
    public Shard Shard { get; }

    /// <summary>
    /// <b>REQUIRED:</b> A set of OAuth 2.0 tokens, an <i>access token</i> and <i>refresh token</i>.
    /// </summary>
    public ApiClientToken AccessToken { get; }

    /// <summary>
    /// The underlying <see cref="IHttpRequestMessageBuilder"/> used as a base for constructing new
    /// <see cref="IHttpRequestMessageBuilder"/> instances in-process.
    /// </summary>
    protected IHttpRequestMessageBuilder BaseBuilder { get; }

    /// <summary>
    /// Any underlying "sender" responsible for transmitting the constructed
    /// <see cref="IHttpRequestMessageBuilder"/> instances into <see cref="HttpRequestMessage"/> objects,
    /// yielding the final <see cref="HttpResponseMessage"/>.
    /// </summary>
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpRequestMessageSender { get; }

    /// <summary>
    /// An <see cref="HttpRequestMessage"/> builder "bound" to this server endpoint, i.e. extends
    /// <see cref="BaseBuilder"/> by adding a bearer token <c>Authorization</c> header and a <c>Referer</c>
    /// header pointing to the server root.
    /// </summary>
    public IHttpRequestMessageBuilder HttpRequestMessageBuilder { get; }

    /// <summary>
    /// Each endpoint is created once in the constructor with ApiClient set to this client, so all
    /// of them share its sender, shard and token.
    /// </summary>
    public ActivityCodeExpenseEndpoint ActivityCodeExpenses { get; }
    public ActivityCodeTaskEndpoint ActivityCodeTasks { get; }
    public ActivityEndpoint Activities { get; }
    public AttachmentEndpoint Attachments { get; }
    public AttorneyEndpoint Attorneys { get; }
    public CommunicationEndpoint Communications { get; }
    public ContactEndpoint Contacts { get; }
    public ContactCategoryEndpoint ContactCategories { get; }
    public CustomFieldDefinitionEndpoint CustomFieldDefinitions { get; }
    public CustomFieldGroupEndpoint CustomFieldGroups { get; }
    public EnumerationEndpoint Enumerations { get; }
    public EventEndpoint Events { get; }
    public FileSystemEntryEndpoint FileSystemEntries { get; }
    public InvoiceEndpoint Invoices { get; }
    public JobEndpoint Jobs { get; }
    public MatterEndpoint Matters { get; }
    public MatterParticipantEndpoint MatterParticipants { get; }
    public NoteEndpoint Notes { get; }
    public PracticeAreaEndpoint PracticeAreas { get; }
    public RoleEndpoint Roles { get; }
    public TaskEntryEndpoint TaskEntries { get; }
    public TextSnippetEndpoint TextSnippets { get; }
    public TimeKeeperEndpoint TimeKeepers { get; }
    public UserEndpoint Users { get; }

    /// <summary>
    /// Holds the same endpoint instances as the properties, in the order listed in the constructor,
    /// so that GetEndpoint can look them up by type.
    /// </summary>
    public ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Returns the first entry assignable to Endpoint&lt;TJson&gt;, so if two entries share a TJson
    /// the one listed earlier wins; First throws InvalidOperationException when none matches.
    /// </summary>
    public Endpoint<TJson> GetEndpoint<TJson>()
        => Endpoints.OfType<Endpoint<TJson>>().First();

    /// <summary>
    /// Builds a fresh activity endpoint scoped to one matter on each call; unlike Activities, whose
    /// MatterId is null, it is not added to Endpoints.
    /// </summary>
    public ActivityEndpoint GetActivities(string MatterId)
        => new ActivityEndpoint {ApiClient = this, MatterId = MatterId};

    /// <summary>
    /// Protected, so outside code obtains instances through the static factories, which choose the
    /// sender.
    /// </summary>
    protected ApiClient(
        Shard Shard,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder BaseBuilder,
        ApiClientToken ApiToken
    ) {
        this.Shard = Shard;
        HttpRequestMessageSender = Sender;
        this.BaseBuilder = BaseBuilder;
        AccessToken = ApiToken;
        // CreateBuilder reads Shard, BaseBuilder and AccessToken, so the three assignments above
        // must come first.
        HttpRequestMessageBuilder = CreateBuilder();

        ActivityCodeExpenses = new ActivityCodeExpenseEndpoint {ApiClient = this};
        ActivityCodeTasks = new ActivityCodeTaskEndpoint {ApiClient = this};
        Activities = new ActivityEndpoint {ApiClient = this, MatterId = null};
        Attachments = new AttachmentEndpoint {ApiClient = this};
        Attorneys = new AttorneyEndpoint {ApiClient = this};
        Communications = new CommunicationEndpoint {ApiClient = this};
        Contacts = new ContactEndpoint {ApiClient = this};
        ContactCategories = new ContactCategoryEndpoint {ApiClient = this};
        CustomFieldDefinitions = new CustomFieldDefinitionEndpoint {ApiClient = this};
        CustomFieldGroups = new CustomFieldGroupEndpoint {ApiClient = this};
        Enumerations = new EnumerationEndpoint {ApiClient = this};
        Events = new EventEndpoint {ApiClient = this};
        FileSystemEntries = new FileSystemEntryEndpoint {ApiClient = this};
        Invoices = new InvoiceEndpoint {ApiClient = this};
        Jobs = new JobEndpoint {ApiClient = this};
        Matters = new MatterEndpoint {ApiClient = this};
        MatterParticipants = new MatterParticipantEndpoint {ApiClient = this};
        Notes = new NoteEndpoint {ApiClient = this};
        PracticeAreas = new PracticeAreaEndpoint {ApiClient = this};
        Roles = new RoleEndpoint {ApiClient = this};
        TaskEntries = new TaskEntryEndpoint {ApiClient = this};
        TextSnippets = new TextSnippetEndpoint {ApiClient = this};
        TimeKeepers = new TimeKeeperEndpoint {ApiClient = this};
        Users = new UserEndpoint {ApiClient = this};

        Endpoints =
        [
            ActivityCodeExpenses,
            ActivityCodeTasks,
            Activities,
            Attachments,
            Attorneys,
            Communications,
            Contacts,
            ContactCategories,
            CustomFieldDefinitions,
            CustomFieldGroups,
            Enumerations,
            Events,
            FileSystemEntries,
            Invoices,
            Jobs,
            Matters,
            MatterParticipants,
            Notes,
            PracticeAreas,
            Roles,
            TaskEntries,
            TextSnippets,
            TimeKeepers,
            Users
        ];
    }

    public string AbsoluteUri(
        string? Fragment = null,
        IDictionary<string, string>? UriParams = null
    ) {
        string uri = $"https://{Shard.HostName}{Fragment}";
        if (UriParams is not null) {
            List<string> aggregate = [];
            foreach ((string Key, string Value) in UriParams) {
                string encodedKey = WebUtility.UrlEncode(Key);
                string encodedValue = WebUtility.UrlEncode(Value);
                string pair = $"{encodedKey}={encodedValue}";
                aggregate.Add(pair);
            }
            uri += $"?{aggregate.Join("&")}";
        }
        return uri;
    }

    public IHttpRequestMessageBuilder CreateBuilder() {
        string referrer = AbsoluteUri("/");
        return BaseBuilder
            .BearerAuthorization(AccessToken.AccessToken)
            .Referrer(referrer);
    }

    /// <summary>
    /// The id is formatted into the path, so "/matters" with id 42 requests "/matters/42"; the call
    /// then goes through the retrying overload.
    /// </summary>
    public Task<TValue> GetAsync<TKey, TValue>(
        string Fragment,
        TKey Id,
        IDictionary<string, string>? UriParams = null,
        CancellationToken Token = default
    ) {
        string url = $"{Fragment}/{Id}";
        return GetAsync<TValue>(url, UriParams, Token);
    }

    public async Task<TValue> GetAsync<TValue>(
        string Fragment,
        IDictionary<string, string>? UriParams = null,
        CancellationToken Token = default
    ) {
        // Each attempt calls GetInternalAsync anew, so every retry builds a new request from a
        // fresh builder and URL.
        return (await Retry
            .WithActionAsync(() => GetInternalAsync<TValue>(Fragment, UriParams, Token))
            .DefaultIsNull()
            .TryInvokeAsync(Token))
            .Result;
    }

    private async Task<TValue> GetJsonAsync<TValue>(
        IHttpRequestMessageBuilder Message,
        CancellationToken Token
    ) {
        // The status code is not examined here; the whole body is read as text and deserialized
        // with the project's default serializer settings.
        HttpResponseMessage httpResponseMessage = await HttpRequestMessageSender.SendAsync(Message, Token);
        string content = await httpResponseMessage.Content.ReadAsStringAsync(Token);
        return ConfiguredJsonSerializers.Default.Deserialize<TValue>(content);
    }

    private Task<TValue> GetInternalAsync<TValue>(
        string Fragment,
        IDictionary<string, string>? UriParams = null,
        CancellationToken Token = default
    ) {
        string url = AbsoluteUri(Fragment, UriParams);
        IHttpRequestMessageBuilder messageBuilder = CreateBuilder()
            .HttpGet()
            .Uri(url);
        return GetJsonAsync<TValue>(messageBuilder, Token);
    }

    /// <summary>
    /// Last is exclusive: the Range header gets First through Last - 1, so First = 0 and Last = 50
    /// asks for items 0 to 49. Unlike GetAsync, this call has no Retry wrapper, so any retrying
    /// comes from the sender.
    /// </summary>
    public Task<ImmutableArray<T>?> GetRangeAsync<T>(
        long First,
        long Last,
        string Fragment,
        IDictionary<string, string>? UriParams = null,
        CancellationToken Token = default
    ) {
        string url = AbsoluteUri(Fragment, UriParams);
        IHttpRequestMessageBuilder messageBuilder = CreateBuilder()
            .Range(First, Last - 1)
            .HttpGet()
            .Uri(url);
        return GetJsonAsync<ImmutableArray<T>?>(messageBuilder, Token);
    }

    /// <summary>
    /// Returns null without any network call when either token is null; otherwise it wraps both in
    /// an ApiClientToken and defers to the overload below.
    /// </summary>
    public static async Task<ApiClient?> FromAccessTokenAsync(
        Shard Shard,
        string? AccessToken,
        string? RefreshToken,
        CancellationToken Token = default
    ) {
        ApiClient? ret = null;

        if (AccessToken is not null && RefreshToken is not null) {
            ApiClientToken ApiToken = new() {AccessToken = AccessToken, RefreshToken = RefreshToken};
            ret = await FromAccessTokenAsync(Shard, ApiToken, Token);
        }

        return ret;
    }

    public static async Task<ApiClient?> FromAccessTokenAsync(
        Shard Shard,
        ApiClientToken ApiToken,
        CancellationToken Token = default
    ) {
        ApiClient? ret = null;

        if (Shard is not null && ApiToken is not null) {
            // One HttpClient backs both the probe sender and the final sender.
            HttpClient HttpClient = HttpClientFactory.Create();
            try {
                // The probe sender has no retry layer, so a failing token check returns quickly.
                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> probeSender = HttpClient
                    .SendUsingHttpClient();

                ApiClient apiClient = new(Shard, probeSender, HttpRequestMessageBuilders.Default, ApiToken);
                // A non-null current user is taken as proof that the token works; only then is the
                // client that is returned built.
                if (await apiClient.Users.GetCurrentUserAsync(Token) is not null) {
                    // The server may yield HTTP status 409 (Conflict) here; the only solution seems to be to
                    // retry when the server does so
                    IEnumerable<HttpStatusCode> StatusCodes = HttpStatusCodes.TemporaryErrors
                        .Union([HttpStatusCode.Conflict]);
                    // The final sender retries on the temporary-error status codes plus 409, and
                    // on exceptions thrown while sending.
                    IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> sender = HttpClient
                        .SendUsingHttpClient()
                        .RetryOnHttpStatusCodes(StatusCodes)
                        .RetryOnException();

                    ret = new(Shard, sender, HttpRequestMessageBuilders.Default, ApiToken);
                }
            } catch (Exception ignore) {
                // Any exception during the probe or construction is swallowed, so the caller sees
                // null just as for rejected tokens.
                ignore.Ignore();
            }
        }

        return ret;
    }

    /// <summary>
    /// Yields a new client given a valid username and password.
    /// </summary>
    /// <param name="UserName"><b>REQUIRED:</b> The target username.</param>
    /// <param name="Password"><b>REQUIRED:</b> The target password.</param>
    /// <param name="Shard">
    /// <b>REQUIRED:</b> Specifies which environment URL to target for the remote server.
    /// </param>
    /// <param name="Token">
    /// A standard inherited <see cref="System.Threading.CancellationToken"/>, if any.
    /// </param>
    /// <returns>
    /// The result, if success, or <see langword="null"/>, on failure, e.g. authentication denied, etc.
    /// </returns>
    public static async Task<ApiClient?> FromPasswordAsync(
        string UserName,
        string Password,
        Shard Shard = null!,
        CancellationToken Token = default
    ) {
        ApiClient? ret = null;

        // A null shard or a blank user name or password yields null without contacting the server.
        if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank()) {
            string rawLoginFragment = "/user/login.do";
            string redirectUrl = $"https://{Shard.HostName}{rawLoginFragment}";

            HttpClient httpClient = HttpClientFactory.Create();
            // For the login post only 504 Gateway Timeout, plus thrown exceptions, trigger a
            // retry.
            List<HttpStatusCode> statusCodes = [HttpStatusCode.GatewayTimeout];
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> sender = httpClient
                .SendUsingHttpClient()
                .RetryOnHttpStatusCodes(statusCodes)
                .RetryOnException();
            IHttpRequestMessageBuilder messageBuilder = HttpRequestMessageBuilders.Default;

            // These field names and values are sent as the form body exactly as written.
            Dictionary<string, string> dictionary = new() {
                {"TPREMAILADDRESS", UserName},
                {"TPRPASSWORD", Password},
                {"TPRHASHVALUE", "TPRPASSWORD"},
                {"TPRUSERNAMEDISPLAY", "ML_FIELD__login_fld"}
            };

            // A cancelled token skips the login post and the method returns null.
            if (Token.ShouldContinue() && dictionary.IsNotEmpty()) {
                IHttpRequestMessageBuilder messageBuilder2 = messageBuilder
                    .Uri(redirectUrl)
                    .HttpPost()
                    .FormContent(dictionary);
                HttpResponseMessage response2 = (await sender.SendAsync(messageBuilder2, Token));
                // A reply that does not deserialize to the token shape yields null and so a null
                // client.
                AccessTokenResponseJson? tokenJson = await response2.ReadAsJsonAsync<
                    AccessTokenResponseJson
                >(null, Token);
                if (tokenJson is not null) {
                    // If the reply lacks either token, the string overload returns null instead of
                    // building a client.
                    ret = (await FromAccessTokenAsync(Shard, tokenJson.Access_Token, tokenJson.Refresh_Token, Token));
                }
            }
        }

        return ret;
    }
}
