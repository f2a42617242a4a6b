/*
 * Holds an authenticated session for one shard and gives out the typed endpoints that send its
 * requests. FromAccessTokenAsync puts the access token in a secure cookie and checks it by
 * fetching the current user. Only after that check passes does it build the client whose default
 * sender is wrapped in retries. Every endpoint holds a back-reference to this client and reads its
 * Shard, senders and builders to build requests. GetEndpoint lets generic code find an endpoint by
 * its JSON type, and GetViewUri turns a record into a web link.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public class ApiClient
    : DisplayClass
{
    public Shard Shard { get; }

    /// <summary>
    /// The firm (tenant) whose users the user pages list; nothing in this repository sets it yet.
    /// </summary>
    public string? FirmSlug { get; init; }

    /// <summary>
    /// For a client returned by FromAccessTokenAsync, this is QuickSender wrapped by
    /// RetryOnHttpStatusErrors and RetryOnException. QuickSender is the same cookie-bearing
    /// HttpClient sender without those wrappers.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }

    /// <summary>
    /// Carries the User-Type header. The access token itself travels as a cookie held by the
    /// HttpClient's handler, not in this builder.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    public ActivityEndpoint Activity { get; }

    public CaseTypeEndpoint CaseType { get; }

    public CommunicationEndpoint Communication { get; }

    public ContactEndpoint Contact { get; }

    public ContactRelationEndpoint ContactRelation { get; }

    public GroupEndpoint Group { get; }

    public InvoiceEndpoint Invoice { get; }

    public MatterEndpoint Matter { get; }

    public TaskEntryEndpoint TaskEntry { get; }

    public UserEndpoint User { get; }

    protected ImmutableArray<object> Endpoints { get; }

    private ApiClientKeepAliveService KeepAliveService { get; }

    #region Constructors

    private ApiClient(
        Shard Shard,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        IHttpRequestMessageBuilder AuthenticatedBuilder)
    {
        this.Shard = Shard;
        this.DefaultSender = DefaultSender;
        this.QuickSender = QuickSender;
        this.AuthenticatedBuilder = AuthenticatedBuilder;

        UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

        Activity = new ActivityEndpoint { ApiClient = this };
        CaseType = new CaseTypeEndpoint { ApiClient = this };
        Communication = new CommunicationEndpoint { ApiClient = this };
        Contact = new ContactEndpoint { ApiClient = this };
        ContactRelation = new ContactRelationEndpoint { ApiClient = this };
        Group = new GroupEndpoint { ApiClient = this };
        Invoice = new InvoiceEndpoint { ApiClient = this };
        Matter = new MatterEndpoint { ApiClient = this };
        TaskEntry = new TaskEntryEndpoint { ApiClient = this };
        User = new UserEndpoint { ApiClient = this };

        Endpoints = [Activity, CaseType, Communication, Contact, ContactRelation, Group, Invoice, Matter, TaskEntry, User];

        KeepAliveService = new(this);
    }

    #endregion
    #region Methods

    /// <summary>
    /// Looks first for an Endpoint&lt;TJson&gt;, then an IQueryEndpoint&lt;TJson&gt;, then an
    /// IListAllEndpoint&lt;TJson&gt;, each time taking the first match in Endpoints order. It
    /// returns null when nothing matches, and callers must cast the result. For example, asking for
    /// ActivityJson finds ActivityEndpoint at the first step.
    /// </summary>
    public object? GetEndpoint<TJson>()
        => (object?)Endpoints.OfType<Endpoint<TJson>>()
                .FirstOrDefault()
                ?? (object?)Endpoints.OfType<IQueryEndpoint<TJson>>()
                .FirstOrDefault()
                ?? Endpoints.OfType<IListAllEndpoint<TJson>>()
                .FirstOrDefault();

    #endregion
    #region Authentication

    /// <summary>
    /// A blank or null string gives a null token, which the overload below turns into a null
    /// client.
    /// </summary>
    public static Task<ApiClient?> FromAccessTokenAsync(Shard Shard, string ApiToken, Token Token = default)
    {
        ApiClientToken? ApiCredential = ApiClientTokens.FromValue(ApiToken);
        return FromAccessTokenAsync(Shard, ApiCredential, Token);
    }

    /// <summary>
    /// Returns null rather than throwing in these cases: the shard is null, the token is blank, the
    /// probe call fails or throws (including on cancellation), or the current user comes back with
    /// no Id.
    /// </summary>
    public static async Task<ApiClient?> FromAccessTokenAsync(Shard Shard, ApiClientToken? ApiToken, Token Token = default)
    {
        ApiClient? ret = null;
        bool Success = false;

        if (Shard.IsNotNull())
        {
            if (ApiToken?.AccessToken is string AccessToken && AccessToken.IsNotBlank())
            {
                CookieContainer Cookies = new();

                // The cookie is scoped to the API host name and marked Secure, so it is sent only
                // over HTTPS to that host.
                Cookies.Add(new Cookie(ApiClientTokenNames.Cookie_AccessToken, ApiToken.AccessToken)
                {
                    Domain = Shard.ApiHost.HostName,
                    Secure = true,
                });

                SocketsHttpHandler Handler = HttpClientHandlers.Create();
                Handler.CookieContainer = Cookies;

                HttpClient Client = HttpClientFactory.Create(Handler);

                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender
                    = Client.SendUsingHttpClient();

                try
                {
                    // The probe client uses the non-retrying sender in both roles, so a bad token
                    // fails at once instead of going through the retry wrappers.
                    ApiClient? TestClient = FromSessionToken(QuickSender, QuickSender, Shard, ApiToken);

                    if (TestClient is not null
                    && await TestClient.User.GetCurrentUserAsync(Token).DefaultAwait() is UserJson Json
                    && Json.Id is long)
                    {
                        Success = true;
                    }
                }
                catch(Exception ex)
                {
                    _ = ex.Ignore();
                }

                if (Success)
                {
                    IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender
                        = QuickSender
                        .RetryOnHttpStatusErrors()
                        .RetryOnException();

                    // This second client uses the same HttpClient and cookies, but its default
                    // sender now retries.
                    ret = FromSessionToken(Sender, QuickSender, Shard, ApiToken);
                }
            }
        }

        return ret;
    }

    private static ApiClient? FromSessionToken(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        Shard Shard, ApiClientToken ApiToken)
    {
        ApiClient? ret = null;

        if (Shard is not null
            && ApiToken is not null)
        {
            // Every authenticated request starts from this builder and carries the User-Type
            // header set to its default value.
            IHttpRequestMessageBuilder Builder 
                = HttpRequestMessageBuilders.Default
                .MessageHeaders((ApiClientTokenNames.Header_UserType, ApiClientTokenNames.Header_UserType_DefaultValue));

            ret = new(Shard, DefaultSender, QuickSender, Builder);
        }

        return ret;
    }

    #endregion
    #region Views

    /// <summary>
    /// Contacts, contact summaries, matters, task entries and users link to their record page by Id
    /// on the web host. Groups link to the web host's root fragment, and any other input gives just
    /// "#".
    /// </summary>
    public string GetViewUri(object Input)
        => Input switch
        {
            ContactJson json => Shard.WebHost.AbsoluteUri($"/Contact/Id/{json.Id}"),
            ContactSummaryJson Summary => Shard.WebHost.AbsoluteUri($"/Contact/Id/{Summary.Id}"),
            MatterJson json => Shard.WebHost.AbsoluteUri($"/Matter/Id/{json.Id}"),
            TaskEntryJson json => Shard.WebHost.AbsoluteUri($"/TaskEntry/Id/{json.Id}"),
            UserJson json => Shard.WebHost.AbsoluteUri($"/App/Users/Id/{json.Id}"),
            GroupJson => Shard.WebHost.AbsoluteUri($"#/"),
            _ => $"#"
        };

    #endregion
}
