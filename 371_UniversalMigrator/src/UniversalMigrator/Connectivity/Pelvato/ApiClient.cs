/*
 * Builds a client for one shard that owns one endpoint object per API area, each holding a
 * reference back to this client so it can reach the shared HTTP senders and request builders.
 * Clients are only made through the static factories. FromEmailAsync logs on through a throwaway
 * client with a blank token, then hands the resulting token to FromSessionTokenAsync. That method
 * probes the token by fetching the current user and, only if that user has a non-blank Id, builds
 * the final client with retrying senders and automatic token refresh. Exceptions in the factories
 * are swallowed, so callers see null rather than an error.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public class ApiClient : System.DisplayClass
{
    public Shard Shard { get; }
    /// <summary>
    /// In clients from FromSessionToken_Reliable this sender retries on CDN errors, HTTP status
    /// errors and exceptions; in clients from FromSessionToken_Fast it is the same single-attempt
    /// sender as QuickSender.
    /// </summary>
    internal System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender { get; }
    /// <summary>
    /// Sends once with no retry wrapper, over the same HttpClient as DefaultSender when built by
    /// FromSessionToken_Reliable.
    /// </summary>
    internal System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender { get; }
    internal System.Net.Http.IHttpRequestMessageBuilder DocumentDownloadBuilder { get; }
    /// <summary>
    /// Adds a bearer header to each request through ActionAuthorizationAsync; the other two
    /// builders are the plain default builder and add no authorization.
    /// </summary>
    internal System.Net.Http.IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    internal System.Net.Http.IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }
    public AuthenticationEndpoint Authentication { get; }
    public GraphqlEndpoint Graphql { get; }
    public ActivityCodeEndpoint ActivityCode { get; }
    public BankAccountEndpoint BankAccount { get; }
    public ContactItemEndpoint ContactItem { get; }
    public ContactSummaryEndpoint ContactSummary { get; }
    public DocumentEndpoint Document { get; }
    public ExpenseActivityEndpoint ExpenseActivity { get; }
    public InvoiceEndpoint Invoice { get; }
    public InvoiceTotalEndpoint InvoiceTotal { get; }
    public MatterEndpoint Matter { get; }
    public MatterNoteEndpoint MatterNote { get; }
    public MatterParticipatingContactEndpoint MatterParticipatingContact { get; }
    public MatterRateEndpoint MatterRate { get; }
    public MatterTypeEndpoint MatterType { get; }
    public MatterTypeConfigurationEndpoint MatterTypeConfiguration { get; }
    public OperatingCheckEndpoint OperatingCheck { get; }
    public PaymentEndpoint Payment { get; }
    public ProtectedBalanceEndpoint ProtectedBalance { get; }
    public TaskEntryEndpoint TaskEntry { get; }
    public TimeActivityEndpoint TimeActivity { get; }
    public TransactionEndpoint Transaction { get; }
    public TrustCheckEndpoint TrustCheck { get; }
    public UserEndpoint User { get; }
    public UserRateEndpoint UserRate { get; }
    public VendorPaymentEndpoint VendorPayment { get; }
    public OneTimeCalendarEntryEndpoint OneTimeCalendarEntry { get; }
    public RecurringCalendarEntryEndpoint RecurringCalendarEntry { get; }
    /// <summary>
    /// Lookup list for the TryGet methods; an endpoint property that is not also listed here in the
    /// constructor cannot be found through them.
    /// </summary>
    protected System.Collections.Immutable.ImmutableArray<object> Endpoints { get; }
    private ApiClientTokenRefreshService TokenRefreshService { get; }
    /// <summary>
    /// Reads the refresh service's current value on each access, so it can change once a refresh
    /// has happened.
    /// </summary>
    public ApiClientToken ApiClientToken => TokenRefreshService.CurrentValue;

    /// <summary>
    /// Filters the endpoints by runtime type and returns the first match in the order they were
    /// listed, or null when none derives from Endpoint&lt;TJson&gt;.
    /// </summary>
    public Endpoint<TJson>? TryGetEndpoint<TJson>() where TJson : class => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
    public QueryEndpoint<TJson>? TryGetQueryEndpoint<TJson>() where TJson : class => Endpoints.OfType<QueryEndpoint<TJson>>().FirstOrDefault();
    public SyncEndpoint<TJson>? TryGetSyncEndpoint<TJson>() where TJson : class, ISbSyncValue => Endpoints.OfType<SyncEndpoint<TJson>>().FirstOrDefault();

#pragma warning disable IDE0060 // Remove unused parameter
    private ApiClient(Shard Shard, ApiClientToken AccessToken, bool AutoRefreshToken, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender)
    {
        this.Shard = Shard;
        this.DefaultSender = DefaultSender;
        this.QuickSender = QuickSender;
        // The token is fetched per request when it is sent, not captured here, so requests pick up
        // refreshed tokens.
        AuthenticatedBuilder = System.Net.Http.HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        DocumentDownloadBuilder = System.Net.Http.HttpRequestMessageBuilders.Default;
        UnauthenticatedBuilder = System.Net.Http.HttpRequestMessageBuilders.Default;
        Authentication = new AuthenticationEndpoint() { ApiClient = this };
        Graphql = new GraphqlEndpoint() { ApiClient = this };
        ActivityCode = new ActivityCodeEndpoint() { ApiClient = this };
        BankAccount = new BankAccountEndpoint() { ApiClient = this };
        ContactItem = new ContactItemEndpoint() { ApiClient = this };
        ContactSummary = new ContactSummaryEndpoint() { ApiClient = this };
        Document = new DocumentEndpoint() { ApiClient = this };
        ExpenseActivity = new ExpenseActivityEndpoint() { ApiClient = this };
        Invoice = new InvoiceEndpoint() { ApiClient = this };
        InvoiceTotal = new InvoiceTotalEndpoint() { ApiClient = this };
        Matter = new MatterEndpoint() { ApiClient = this };
        MatterNote = new MatterNoteEndpoint() { ApiClient = this };
        MatterParticipatingContact = new MatterParticipatingContactEndpoint() { ApiClient = this };
        MatterRate = new MatterRateEndpoint() { ApiClient = this };
        MatterType = new MatterTypeEndpoint() { ApiClient = this };
        MatterTypeConfiguration = new MatterTypeConfigurationEndpoint() { ApiClient = this };
        OperatingCheck = new OperatingCheckEndpoint() { ApiClient = this };
        Payment = new PaymentEndpoint() { ApiClient = this };
        ProtectedBalance = new ProtectedBalanceEndpoint() { ApiClient = this };
        TaskEntry = new TaskEntryEndpoint() { ApiClient = this };
        TimeActivity = new TimeActivityEndpoint() { ApiClient = this };
        Transaction = new TransactionEndpoint() { ApiClient = this };
        TrustCheck = new TrustCheckEndpoint() { ApiClient = this };
        User = new UserEndpoint() { ApiClient = this };
        UserRate = new UserRateEndpoint() { ApiClient = this };
        VendorPayment = new VendorPaymentEndpoint() { ApiClient = this };
        OneTimeCalendarEntry = new OneTimeCalendarEntryEndpoint() { ApiClient = this };
        RecurringCalendarEntry = new RecurringCalendarEntryEndpoint() { ApiClient = this };
        Endpoints = [Authentication, Graphql, ActivityCode, BankAccount, ContactItem, ContactSummary, Document, ExpenseActivity, Invoice, InvoiceTotal, Matter, MatterNote, MatterParticipatingContact, MatterRate, MatterType, MatterTypeConfiguration, OperatingCheck, Payment, ProtectedBalance, TaskEntry, TimeActivity, Transaction, TrustCheck, User, UserRate, VendorPayment, OneTimeCalendarEntry, RecurringCalendarEntry];
        // Created after Authentication is assigned, because refreshing goes through this client's
        // Authentication endpoint. Auto refresh is requested only for clients built with
        // AutoRefreshToken true, which is just the final client from FromSessionTokenAsync.
        TokenRefreshService = new ApiClientTokenRefreshService(this, AccessToken);
        TokenRefreshService.StartIf(AutoRefreshToken);
    }
#pragma warning restore IDE0060 // Remove unused parameter
    /// <summary>
    /// Awaits the current token from the refresh service and writes its AccessToken as the bearer
    /// header; the wrapper around the token is disposed once the header is added.
    /// </summary>
    private async System.Threading.Tasks.Task ActionAuthorizationAsync(System.Net.Http.HttpRequestMessage Input, System.Threading.CancellationToken Token)
    {
        using System.DisposableValue<ApiClientToken> CurrentToken = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
        System.Net.Http.HttpRequestMessageExtensions.AddAuthorizationBearer(Input, CurrentToken.Value.AccessToken);
    }

    /// <summary>
    /// Returns null when the logon yields no token, fails verification, or throws. A null logon
    /// result passed on makes FromSessionToken_Fast return null, which leaves Success false and the
    /// result null.
    /// </summary>
    public static async System.Threading.Tasks.Task<ApiClient?> FromEmailAsync(Shard Shard, string Email, string Password, System.Threading.CancellationToken Token = default)
    {
        ApiClient? ret = null;

        try
        {
            // The blank None token is enough here because only the logon call is made on this
            // temporary client, and it is never auto-refreshed.
            ApiClient? ApiClient = FromSessionToken_Fast(Shard, ApiClientTokens.None, false);

            if (ApiClient is not null)
            {
                ApiClientToken? ApiToken = await ApiClient.Authentication.LogonAsync(Email, Password, Token).DefaultAwait();
                ret = await FromSessionTokenAsync(Shard, ApiToken!, Token).DefaultAwait();
            }
        }
        catch (System.Exception ex)
        {
            ex.Ignore();
        }

        return ret;
    }

    /// <summary>
    /// Makes a single-attempt probe client that is then discarded. The token counts as valid only
    /// if the current user comes back with a non-blank Id. A null user, a blank Id or any exception
    /// gives null.
    /// </summary>
    public static async System.Threading.Tasks.Task<ApiClient?> FromSessionTokenAsync(Shard Shard, ApiClientToken ApiToken, System.Threading.CancellationToken Token = default)
    {
        ApiClient? ret = null;
        bool Success = false;

        try
        {
            ApiClient? api = FromSessionToken_Fast(Shard, ApiToken, false);

            if (api is not null)
            {
                PersonJson? User = await api.User.GetCurrentUserAsync(Token).DefaultAwait();

                if (User is not null)
                {
                    // Id is read through the IdRecord<string> interface.
                    if (((System.Data.IdRecord<string>)User).Id.IsNotBlank())
                        Success = true;
                }
            }
        }
        catch (System.Exception ex)
        {
            ex.Ignore();
        }

        if (Success)
        {
            // Built outside the try block, so an exception while building the final client is not
            // swallowed.
            ret = FromSessionToken_Reliable(Shard, ApiToken, true);
        }

        return ret;
    }

    /// <summary>
    /// One HttpClient-based sender is used as both default and quick sender, so nothing sent
    /// through this client is retried.
    /// </summary>
    private static ApiClient? FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken, bool AutoRefreshToken)
    {
        System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender =
            System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient();

        return FromSessionToken(Shard, ApiToken, Sender, Sender, AutoRefreshToken);
    }

    private static ApiClient? FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken, bool AutoRefreshToken)
    {
        // A single HttpClient is shared by both senders so retried and single-attempt requests use
        // the same connection handling.
        System.Net.Http.HttpClient HttpClient = System.Net.Http.HttpClientFactory.Create((System.Net.Http.SocketsHttpHandler?)null);

        System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender =
            System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);

        // The retry wrappers are applied in the order CDN errors, HTTP status errors, then
        // exceptions.
        System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender =
            System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(HttpClient)
            .RetryOnCdnErrors()
            .RetryOnHttpStatusErrors()
            .RetryOnException();

        return FromSessionToken(Shard, ApiToken, DefaultSender, QuickSender, AutoRefreshToken);
    }

    private static ApiClient? FromSessionToken(Shard Shard, ApiClientToken ApiToken, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender, bool AutoRefreshToken)
    {
        ApiClient? ret = null;

        // A null shard or null token yields null instead of a client.
        if (Shard is not null && ApiToken is not null)
        {
            ret = new ApiClient(Shard, ApiToken, AutoRefreshToken, DefaultSender, QuickSender);
        }

        return ret;
    }

    /// <summary>
    /// Builds the browser link on the shard's web host for the supported record types. For example,
    /// a MatterJson with Id 42 maps to "/matters/view/id:42/" on that host. An invoice version
    /// links to its parent invoice's id. Any other type, and null, return an empty string rather
    /// than null.
    /// </summary>
    public string? GetViewUrl(object? Input) => Input switch
    {
        MatterJson Matter => Shard.WebHost.AbsoluteUri($"/matters/view/id:{Matter.Id}/"),
        ContactSummaryJson ContactSummary => Shard.WebHost.AbsoluteUri($"/contact/view/id:{ContactSummary.Id}/"),
        ContactItemJson ContactItem => Shard.WebHost.AbsoluteUri($"/contact/view/id:{ContactItem.Id}/"),
        InvoiceJson Invoice => Shard.WebHost.AbsoluteUri($"/billing/invoice/view/id:{Invoice.Id}/"),
        InvoiceJsonVersion InvoiceVersion => Shard.WebHost.AbsoluteUri($"/billing/invoice/view/id:{InvoiceVersion.InvoiceId}/"),
        _ => String.Empty,
    };
}
