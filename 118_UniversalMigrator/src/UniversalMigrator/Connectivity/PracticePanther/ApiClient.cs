/*
 * Wraps an authenticated HTTP connection to the remote API and exposes one endpoint object per
 * resource. Each endpoint holds a back-reference to this client, through which it reaches the
 * shared sender, request builder, shard host and list limiter. Callers get an instance from
 * FromBearerAsync or FromApiClientTokenAsync. These first probe the current-user call with a
 * sender that has no retry steps, and only then build the returned client with a retrying sender.
 * Requests built from Builder get a bearer header through ActionAuthorizationAsync, which reads
 * AccessToken when it runs.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Defines a client used to make requests to the PracticePanther Web API.
/// </summary>
/// <remarks>
/// An instance of this class can be created with the static method
/// <see cref="FromApiClientTokenAsync"/>.
///
/// <para>
/// Instances of this class assume that the access token provided to the
/// constructor is valid, and will not automatically
/// retrieve a new access token if the one provided to the constructor
/// is invalid or has expired.
/// </para>
/// </remarks>
public class ApiClient : DisplayClass
{
    /// <summary>
    /// Send pipeline shared by every endpoint of this client; which rate limits and retry steps it
    /// carries depends on the sender the constructor was given.
    /// </summary>
    internal System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender { get; }

    /// <summary>
    /// Gets an object used internally to build HTTP request messages.
    /// </summary>
    /// <remarks>
    /// This serves as a prototype used when constructing new request messages.
    /// </remarks>
    internal System.Net.Http.IHttpRequestMessageBuilder Builder { get; }

    /// <summary>
    /// Gets an object providing details of the connected PracticePanther
    /// application's shard.
    /// </summary>
    public Shard Shard { get; }

    /// <summary>
    /// Each endpoint property is set once in the constructor with ApiClient pointing back at this
    /// instance, and the same objects are collected in Endpoints.
    /// </summary>
    public ActivityTagEndpoint ActivityTag { get; }

    public AccountEndpoint Account { get; }

    public AccountCustomFieldDefinitionEndpoint AccountCustomFieldDefinition { get; }

    public AccountTagEndpoint AccountTag { get; }

    public BankAccountEndpoint BankAccount { get; }

    public CalendarEntryEndpoint CalendarEntry { get; }

    public ContactEndpoint Contacts { get; }

    public ContactCustomFieldDefinitionEndpoint ContactCustomFieldDefinition { get; }

    public DocumentFileEndpoint Document { get; }

    public EmailCommunicationEndpoint EmailCommunication { get; }

    public ExpenseActivityEndpoint ExpenseActivity { get; }

    public ExpenseCategoryEndpoint ExpenseCategory { get; }

    public FlatFeeActivityEndpoint FlatFeeActivity { get; }

    public InvoiceEndpoint Invoice { get; }

    public ItemEndpoint Item { get; }

    public MatterEndpoint Matter { get; }

    public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinition { get; }

    public MatterTagEndpoint MatterTag { get; }

    public MessageEndpoint Message { get; }

    public NoteEndpoint Note { get; }

    public PaymentEndpoint Payment { get; }

    public PhoneCommuincationEndpoint PhoneCommuincation { get; }

    public RelationshipEndpoint Relationship { get; }

    public TaskEntryEndpoint TaskEntry { get; }

    public TimeActivityEndpoint TimeActivity { get; }

    public UserEndpoint User { get; }

    /// <summary>
    /// Holds the same instances as the typed properties, so a search by type returns the identical
    /// object the matching property gives.
    /// </summary>
    public System.Collections.Immutable.ImmutableArray<Endpoint> Endpoints { get; }

    /// <summary>
    /// Gets an endpoint object from <see cref="Endpoints"/> by specifying
    /// the underlying type associated with the endpoint.
    /// </summary>
    /// <typeparam name="TJson"> The type to search for. </typeparam>
    /// <returns>
    /// The first <see cref="Endpoints"/> matching member that is assignable
    /// to a variable of the specified endpoint type, if any; otherwise
    /// <see langword="null"/>.
    /// </returns>
    public JsonEndpoint<TJson> Endpoint<TJson>()
        where TJson : IdJsonBase
    {
        // OfType tests the runtime type, so a derived endpoint class matches. For example,
        // Endpoint<DocumentFileJson>() returns Document, because DocumentFileEndpoint derives from
        // JsonEndpoint<DocumentFileJson>. With no match, FirstOrDefault gives null.
        return
            Endpoints.OfType<JsonEndpoint<TJson>>()
                .FirstOrDefault();
    }

    /// <summary>
    /// Wraps a raw bearer string in a token that has only Access_Token set, so Expires_In,
    /// Token_Type and Refresh_Token keep their defaults; FromApiClientTokenAsync then applies its
    /// usual checks to it.
    /// </summary>
    public static System.Threading.Tasks.Task<ApiClient> FromBearerAsync(Shard Shard, string Bearer, System.Threading.CancellationToken Token)
    {
        var Token2 =
            new ApiClientToken
            {
                Access_Token = Bearer,
            };

        return FromApiClientTokenAsync(Shard: Shard, ApiClientToken: Token2, Token: Token);
    }

    /// <summary>
    /// Returns null instead of a client when the shard is null, the token is null or has a blank
    /// access token, the current user has no id, or any exception is thrown during setup or the
    /// probe call.
    /// </summary>
    public static async System.Threading.Tasks.Task<ApiClient> FromApiClientTokenAsync(
        Shard Shard,
        ApiClientToken ApiClientToken,
        System.Threading.CancellationToken Token
    )
    {
        ApiClient ret = null;

        if (Shard is not null)
        {
            // A null token object makes the ?. chain null, and the ?? fallback turns that into
            // false, so no HTTP client is created.
            if(ApiClientToken?.Access_Token.IsNotBlank() ?? false)
            {
                try
                {
                    // One HttpClient instance is passed to both sender chains below, so the probe
                    // and the returned client send through the same client.
                    System.Net.Http.HttpClient client = System.Net.Http.HttpClientFactory.Create();
                    // Both senders allow at most two requests per one-second fixed window and one
                    // request in flight at a time.
                    const int MaxSize = 1;
                    const int MaxCount = 2;
                    var windowSize = System.TimeSpans.OneSecond * 1.0;
                    var Sender =
                        System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(client, default)
                            .FixedWindowRateLimit(MaxCount, windowSize)
                            .ConcurrentRateLimit(MaxSize);
                    // Differs from Sender only by the retry steps chained after the limits; this
                    // is the sender the returned client keeps.
                    var Sender2 =
                        System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(client, default)
                            .FixedWindowRateLimit(MaxCount, windowSize)
                            .ConcurrentRateLimit(MaxSize)
                            .RetryOnHttpStatusErrors()
                            .RetryOnException();

                    // A temporary client built on the sender without retry steps, used only to
                    // test the token through the current-user call.
                    ApiClient TempConnection = new
                        ApiClient
                        (
                            Shard: Shard,
                            AccessToken: ApiClientToken,
                            Sender: Sender
                        );

                    // A null user gives a null ID; a failing call that throws is caught below, so
                    // either way ret stays null.
                    var ID = (await TempConnection.User.GetCurrentUserAsync(Token))?.Id;

                    if (ID is not null)
                    {
                        // A blank id counts as failure as well, so only a user with a real id
                        // leads to a client.
                        if (ID.IsNotBlank())
                        {
                            ret =
                                new ApiClient
                                (
                                    Shard: Shard,
                                    AccessToken: ApiClientToken,
                                    Sender: Sender2
                                );
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Catching System.Exception also catches OperationCanceledException, so a
                    // cancelled probe returns null instead of throwing.
                    ex.Ignore();
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Gets an object providing the token used to authenticate the client
    /// against the PracticePanther API.
    /// </summary>
    public ApiClientToken AccessToken { get; private set; }

    /// <summary>
    /// Used by every endpoint's GetListAsync, where each list call holds one permit: up to 100 list
    /// requests run at once and the rest queue with a limit of Int32.MaxValue.
    /// </summary>
    internal System.Threading.RateLimiting.RateLimiter GetListRateLimiter { get; }

    /// <summary>
    /// Protected, so instances come from the factory methods or a derived class; it validates
    /// nothing and makes no network call.
    /// </summary>
    protected ApiClient
    (
        Shard Shard,
        ApiClientToken AccessToken,
        System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender
    )
    {
        // Each client creates its own limiter, so permits are not shared between clients.
        GetListRateLimiter = new System.Threading.RateLimiting.ConcurrencyLimiter
            (
                new System.Threading.RateLimiting.ConcurrencyLimiterOptions
                {
                    PermitLimit = 100,
                    QueueLimit = Int32.MaxValue,
                }
            );

        this.Shard = Shard;
        this.AccessToken = AccessToken;
        this.Sender = Sender;
        // Builder is the prototype every endpoint request starts from. The authorization action is
        // bound to this instance and reads AccessToken each time it runs.
        Builder = System.Net.Http.HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        // The endpoints only reach Shard, Sender and Builder through ApiClient when a call is
        // made, so assignment order here does not matter to them.
        Account = new AccountEndpoint { ApiClient = this };
        AccountCustomFieldDefinition = new AccountCustomFieldDefinitionEndpoint { ApiClient = this };
        AccountTag = new AccountTagEndpoint { ApiClient = this };
        ActivityTag = new ActivityTagEndpoint { ApiClient = this };
        BankAccount = new BankAccountEndpoint { ApiClient = this };
        CalendarEntry = new CalendarEntryEndpoint { ApiClient = this };
        Contacts = new ContactEndpoint { ApiClient = this };
        ContactCustomFieldDefinition = new ContactCustomFieldDefinitionEndpoint { ApiClient = this };
        Document = new DocumentFileEndpoint { ApiClient = this };
        EmailCommunication = new EmailCommunicationEndpoint { ApiClient = this };
        ExpenseActivity = new ExpenseActivityEndpoint { ApiClient = this };
        ExpenseCategory = new ExpenseCategoryEndpoint { ApiClient = this };
        FlatFeeActivity = new FlatFeeActivityEndpoint { ApiClient = this };
        Invoice = new InvoiceEndpoint { ApiClient = this };
        Item = new ItemEndpoint { ApiClient = this };
        Matter = new MatterEndpoint { ApiClient = this };
        MatterCustomFieldDefinition = new MatterCustomFieldDefinitionEndpoint { ApiClient = this };
        MatterTag = new MatterTagEndpoint { ApiClient = this };
        Message = new MessageEndpoint { ApiClient = this };
        Note = new NoteEndpoint { ApiClient = this };
        Payment = new PaymentEndpoint { ApiClient = this };
        PhoneCommuincation = new PhoneCommuincationEndpoint { ApiClient = this };
        Relationship = new RelationshipEndpoint { ApiClient = this };
        TaskEntry = new TaskEntryEndpoint { ApiClient = this };
        TimeActivity = new TimeActivityEndpoint { ApiClient = this };
        User = new UserEndpoint { ApiClient = this };

        // The order here decides which endpoint Endpoint<TJson> returns when more than one is
        // assignable to the same JSON endpoint type.
        Endpoints =
            [
                ActivityTag,
                Account,
                AccountCustomFieldDefinition,
                AccountTag,
                BankAccount,
                CalendarEntry,
                Contacts,
                ContactCustomFieldDefinition,
                Document,
                EmailCommunication,
                ExpenseActivity,
                ExpenseCategory,
                FlatFeeActivity,
                Invoice,
                Item,
                Matter,
                MatterCustomFieldDefinition,
                MatterTag,
                Message,
                Note,
                Payment,
                PhoneCommuincation,
                Relationship,
                TaskEntry,
                TimeActivity,
                User,
            ];
    }

    private async System.Threading.Tasks.Task ActionAuthorizationAsync(System.Net.Http.HttpRequestMessage Input, System.Threading.CancellationToken Token)
    {
        // Adds the bearer header from the token object this client currently holds; the method
        // awaits nothing and completes synchronously.
        Input.AddAuthorizationBearer(AccessToken.Access_Token);
    }
}
