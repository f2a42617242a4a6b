/*
 * Holds a session against one Time59 shard and exposes one CSV endpoint per record type. The
 * constructor stores the shard, token, sender and a cookie-carrying builder. It creates each
 * endpoint with a back-reference to this client and collects all sixteen into Endpoints, so
 * TryGetEndpoint can find one by record type. FromSessionTokenAsync checks a token by reading the
 * first user through a plain sender. Only if that succeeds does it build and return a client whose
 * sender retries; FromSessionToken does the actual construction.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Time59;

public class ApiClient : DisplayClass {
    public Shard Shard { get; }
    public ApiClientToken AccessToken { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    /// <summary>
    /// Default builder with the session token added as cookies; the endpoints reach it through
    /// their ApiClient reference.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    /// <summary>
    /// Always the default builder, without the session cookies.
    /// </summary>
    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    public ContactCsvEndpoint Contacts { get; }
    public ContactNoteCsvEndpoint ContactNotes { get; }
    public ExpenseActivityCsvEndpoint ExpenseActivitys { get; }
    public ExpenseActivityTemplateCsvEndpoint ExpenseActivityTemplates { get; }
    public FeeActivityCsvEndpoint FeeActivitys { get; }
    public InvoiceCsvEndpoint Invoices { get; }
    public InvoiceItemCsvEndpoint InvoiceItems { get; }
    public MatterCsvEndpoint Matters { get; }
    public MatterNoteCsvEndpoint MatterNotes { get; }
    public PaymentCsvEndpoint Payments { get; }
    public PaymentAllocationCsvEndpoint PaymentAllocations { get; }
    public TextSnippetCsvEndpoint TextSnippets { get; }
    public TimeActivityCsvEndpoint TimeActivitys { get; }
    public TimeActivityNoteCsvEndpoint TimeActivityNotes { get; }
    public TimekeeperCsvEndpoint Timekeepers { get; }
    public UserCsvEndpoint Users { get; }

    /// <summary>
    /// Typed as Object, so every endpoint property must also be listed here, or TryGetEndpoint will
    /// not find it.
    /// </summary>
    protected ImmutableArray<Object> Endpoints { get; }

    public ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder AuthenticatedBuilder) {
        this.Shard = Shard;
        this.AccessToken = AccessToken;
        this.DefaultSender = Sender;
        this.AuthenticatedBuilder = AuthenticatedBuilder;
        this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

        this.Contacts = new() { ApiClient = this };
        this.ContactNotes = new() { ApiClient = this };
        this.ExpenseActivitys = new() { ApiClient = this };
        this.ExpenseActivityTemplates = new() { ApiClient = this };
        this.FeeActivitys = new() { ApiClient = this };
        this.Invoices = new() { ApiClient = this };
        this.InvoiceItems = new() { ApiClient = this };
        this.Matters = new() { ApiClient = this };
        this.MatterNotes = new() { ApiClient = this };
        this.Payments = new() { ApiClient = this };
        this.PaymentAllocations = new() { ApiClient = this };
        this.TextSnippets = new() { ApiClient = this };
        this.TimeActivitys = new() { ApiClient = this };
        this.TimeActivityNotes = new() { ApiClient = this };
        this.Timekeepers = new() { ApiClient = this };
        this.Users = new() { ApiClient = this };

        // The order matters little, because each endpoint derives from a different CsvEndpoint
        // instantiation, so a type lookup matches at most one entry.
        Endpoints = [
            this.Contacts,
            this.ContactNotes,
            this.ExpenseActivitys,
            this.ExpenseActivityTemplates,
            this.FeeActivitys,
            this.Invoices,
            this.InvoiceItems,
            this.Matters,
            this.MatterNotes,
            this.Payments,
            this.PaymentAllocations,
            this.TextSnippets,
            this.TimeActivitys,
            this.TimeActivityNotes,
            this.Timekeepers,
            this.Users
        ];
    }

    /// <summary>
    /// Returns the endpoint whose class derives from CsvEndpoint&lt;TJson&gt;, for example Contacts
    /// for Legacy.Contact, or null when no endpoint uses that record type.
    /// </summary>
    public CsvEndpoint<TJson>? TryGetEndpoint<TJson>() {
        return Endpoints.OfType<CsvEndpoint<TJson>>().FirstOrDefault();
    }

    /// <summary>
    /// Returns null when the shard or token is null, when the probe throws, or when the user list
    /// comes back empty.
    /// </summary>
    public static async Task<ApiClient?> FromSessionTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default) {
        ApiClient? ret = null;
        var Success = false;
        try {
            // The probe sender has no retry wrappers, so a rejected token fails on the first
            // attempt instead of being retried.
            var Client = FromSessionToken(HttpRequestMessageSenders.SendUsingHttpClient(), Shard, ApiToken);
            if (Client is not null) {
                // Reading a single user is enough to show that the session cookie is accepted.
                var First = await Client.Users.ListAsync(Token).FirstOrDefaultAsync(Token);
                if (First is not null) {
                    Success = true;
                }
            }

        } catch (Exception Ex) {
            // Every exception, including cancellation, is discarded here, and the method then
            // returns null.
            Ex.Ignore();
        }
        if (Success) {
            // A new sender is built for the returned client, so only that client gets retries on
            // HTTP status errors and on exceptions.
            var Sender = HttpRequestMessageSenders
                            .SendUsingHttpClient()
                            .RetryOnHttpStatusErrors()
                            .RetryOnException();
            ret = FromSessionToken(Sender, Shard, ApiToken);
        }
        return ret;
    }

    /// <summary>
    /// Needs no network call; returns null only when Shard or Token is null.
    /// </summary>
    public static ApiClient? FromSessionToken(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, Shard Shard, ApiClientToken Token) {
        ApiClient? x = null;
        if (Shard is not null && Token is not null) {
            var Builder = HttpRequestMessageBuilders.Default
                            .Cookie(Token.ToDictionary());
            x = new ApiClient(Shard, Token, Sender, Builder);
        }
        return x;
    }
}
