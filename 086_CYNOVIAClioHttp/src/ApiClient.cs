/*
 * Builds a per-shard Clio API client that owns two HTTP send pipelines and a fixed set of resource
 * endpoints. It also offers static factories that check credentials before handing back a usable
 * client. The constructor builds an unauthenticated pipeline over its own HttpClient with
 * status-code and exception retries. It gets an authenticated pipeline by letting the access-token
 * handler wrap a sender the caller supplies, then builds every endpoint against this instance. The
 * token factories turn a string or token object into a handler and lead into
 * FromAccessTokenHandlerAsync, which probes the current-user call before returning a client.
 * GetViewUri and GetApiUri map entity objects to browser and API addresses, returning an empty
 * string where no mapping exists.
 */
using System;
using System.Data;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Message;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http;

/// <summary>
///     A client dedicated to servicing requests to the Clio API for a specific shard. Maintains an
///     <see cref="AccessTokenHandler" /> used for authenticating requests.
/// </summary>
/// <param name="Shard">The shard to send requests to.</param>
/// <param name="AccessProvider">
///     A handler that authenticates requests and supplies the authenticated message sender.
/// </param>
/// <param name="AuthenticatedSender">
///     Prepares and sends authenticated HTTP message requests.
/// </param>
public class ApiClient : DisplayClass
{
    /// <summary>
    /// Holds the shard whose HostName ShardUri places in front of every web view address that
    /// GetViewUri builds.
    /// </summary>
    public Shard Shard { get; }

    /// <summary>
    /// The constructor uses this handler to wrap the authenticated sender.
    /// FromAccessTokenHandlerAsync shares one handler instance between its probe client and the
    /// client it returns.
    /// </summary>
    public AccessTokenHandler AccessProvider { get; }

    /// <summary>
    /// Default builder with SetClioApiVersion applied; the unauthenticated builder below skips that
    /// step.
    /// </summary>
    public IHttpRequestMessageBuilder AuthenticatedRequest { get; }

    /// <summary>
    /// The plain default builder with no API version step, paired by name with
    /// UnauthenticatedSender.
    /// </summary>
    public IHttpRequestMessageBuilder UnauthenticatedRequest { get; }

    /// <summary>
    /// Not the sender passed to the constructor but the one AccessProvider.GetMessageSender returns
    /// after wrapping it, so requests sent through it pass through the access-token handler.
    /// </summary>
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> AuthenticatedSender { get; }

    /// <summary>
    /// Built entirely inside the constructor over a private HttpClient; callers cannot supply or
    /// replace it.
    /// </summary>
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> UnauthenticatedSender { get; }

    /// <summary>
    /// Each call creates a new HttpClient for the unauthenticated pipeline, so every ApiClient has
    /// its own handler and connections. A successful FromAccessTokenHandlerAsync call builds two of
    /// them.
    /// </summary>
    public ApiClient(Shard Shard,
                     AccessTokenHandler AccessProvider,
                     IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> AuthenticatedSender)
    {
        // this. is needed on these lines because the parameters share the property names; without
        // it the parameter would be assigned to itself and the get-only property would stay null.
        this.Shard = Shard;
        this.AccessProvider = AccessProvider;
        UnauthenticatedRequest = HttpRequestMessageBuilders.Default;
        // The API version step is applied only to the builder kept for authenticated calls.
        AuthenticatedRequest = HttpRequestMessageBuilders.Default.SetClioApiVersion();


        // Cookies are disabled and redirects are not followed, so a 3xx response is returned to
        // the retry layers and the caller as is, and no cookie state carries from one request to
        // the next.
        HttpClient httpClient = HttpClientFactory.Create(new SocketsHttpHandler
        {
            UseCookies = false,
            AllowAutoRedirect = false
        });

        // The layers apply in order: send with the HttpClient, retry when the status code is in
        // Configuration.Api.RetryOnHttpStatusCodes, then retry on thrown exceptions. The
        // status-code list is fetched from Configuration when the client is built.
        UnauthenticatedSender = HttpRequestMessageSenders.SendUsingHttpClient(httpClient)
                                                         .RetryOnHttpStatusCodes(Configuration.Api
                                                                                              .RetryOnHttpStatusCodes)
                                                         .RetryOnException();

        // Same naming clash as above: without this., the wrapped sender would be written back into
        // the parameter and the property would stay null.
        this.AuthenticatedSender = AccessProvider.GetMessageSender(AuthenticatedSender);

        // Every endpoint receives this client and is created only after the shard, handler,
        // builders and both senders are assigned. An endpoint that reads them while it is being
        // constructed therefore finds them set.
        ActivityDescriptions = new ActivityDescriptionEndpoint(this);
        Activities = new ActivityEndpoint(this);
        ActivityRates = new ActivityRateEndpoint(this);
        Allocations = new AllocationEndpoint(this);
        BankAccounts = new BankAccountEndpoint(this);
        BankTransactions = new BankTransactionEndpoint(this);
        Bills = new BillEndpoint(this);
        BillThemes = new BillThemeEndpoint(this);
        BulkActions = new BulkActionEndpoint(this);
        Calendars = new CalendarEndpoint(this);
        CalendarEntries = new CalendarEntryEndpoint(this);
        CalendarEntryEventTypes = new CalendarEntryEventTypeEndpoint(this);
        ClientPortals = new ClientPortalEndpoint(this);
        Communications = new CommunicationEndpoint(this);
        Contacts = new ContactEndpoint(this);
        Conversations = new ConversationEndpoint(this);
        ConversationMessages = new ConversationMessageEndpoint(this);
        CreditCards = new CreditCardEndpoint(this);
        CreditMemos = new CreditMemoEndpoint(this);
        Currencies = new CurrencyEndpoint(this);
        CustomActions = new CustomActionEndpoint(this);
        CustomFieldDefinitions = new CustomFieldDefinitionEndpoint(this);
        CustomFieldGroups = new CustomFieldGroupEndpoint(this);
        Damages = new DamageEndpoint(this);
        DocumentAutomations = new DocumentAutomationEndpoint(this);
        DocumentCategories = new DocumentCategoryEndpoint(this);
        DocumentComments = new DocumentCommentEndpoint(this);
        Documents = new DocumentEndpoint(this);
        DocumentTemplates = new DocumentTemplateEndpoint(this);
        ExpenseCategories = new ExpenseCategoryEndpoint(this);
        FixedFeeCategories = new FixedFeeCategoryEndpoint(this);
        Folders = new FolderEndpoint(this);
        Groups = new GroupEndpoint(this);
        ImportDetails = new ImportDetailEndpoint(this);
        LineItems = new LineItemEndpoint(this);
        Matters = new MatterEndpoint(this);
        MatterStages = new MatterStageEndpoint(this);
        MedicalRecords = new MedicalRecordEndpoint(this);
        Notes = new NoteEndpoint(this);
        Payments = new PaymentEndpoint(this);
        PracticeAreas = new PracticeAreaEndpoint(this);
        Relationships = new RelationshipEndpoint(this);
        Reminders = new ReminderEndpoint(this);
        Tags = new TagEndpoint(this);
        TaskCalendars = new TaskCalendarEndpoint(this);
        Tasks = new TaskEndpoint(this);
        TaskTemplates = new TaskTemplateEndpoint(this);
        TaskTemplateLists = new TaskTemplateListEndpoint(this);
        TaskTypes = new TaskTypeEndpoint(this);
        TextSnippets = new TextSnippetEndpoint(this);
        TimelineEvents = new TimelineEventEndpoint(this);
        Users = new UserEndpoint(this);
        UserInvitations = new UserInvitationEndpoint(this);
        UserRoles = new UserRoleEndpoint(this);
        UserTypes = new UserTypeEndpoint(this);
        UtbmsCodes = new UtbmsCodeEndpoint(this);
        UtbmsSets = new UtbmsSetEndpoint(this);
        WebHooks = new WebHookEndpoint(this);
    }

    /// <summary>
    /// These endpoints are created once per client and live as long as it; unlike DocumentVersions
    /// and ClientPortalMessages they take no parent id.
    /// </summary>
    public ActivityDescriptionEndpoint ActivityDescriptions { get; }

    public ActivityEndpoint Activities { get; }

    public ActivityRateEndpoint ActivityRates { get; }

    public AllocationEndpoint Allocations { get; }

    public BankAccountEndpoint BankAccounts { get; }

    public BankTransactionEndpoint BankTransactions { get; }

    public BillEndpoint Bills { get; }

    public BillThemeEndpoint BillThemes { get; }

    public BulkActionEndpoint BulkActions { get; }

    public CalendarEndpoint Calendars { get; }

    /// <summary>
    /// Calendar entries are keyed by string ids in both URI mappers, unlike the long ids used by
    /// most other endpoints.
    /// </summary>
    public CalendarEntryEndpoint CalendarEntries { get; }

    public CalendarEntryEventTypeEndpoint CalendarEntryEventTypes { get; }

    public ClientPortalEndpoint ClientPortals { get; }

    /// <summary>
    /// Its view address uses /communications/logs, outside the /nc/#/ prefix used by the other
    /// mapped types.
    /// </summary>
    public CommunicationEndpoint Communications { get; }

    /// <summary>
    /// Contacts appear twice in GetViewUri: once as an id reference and once paired with a custom
    /// field value in a tuple, which links to the contact's custom-fields page.
    /// </summary>
    public ContactEndpoint Contacts { get; }

    public ConversationEndpoint Conversations { get; }

    public ConversationMessageEndpoint ConversationMessages { get; }

    public CreditCardEndpoint CreditCards { get; }

    public CreditMemoEndpoint CreditMemos { get; }

    public CurrencyEndpoint Currencies { get; }

    public CustomActionEndpoint CustomActions { get; }

    public CustomFieldDefinitionEndpoint CustomFieldDefinitions { get; }

    /// <summary>
    /// Its view address is a fixed, percent-encoded settings link that does not include the group
    /// id, so every group maps to the same page.
    /// </summary>
    public CustomFieldGroupEndpoint CustomFieldGroups { get; }

    public DamageEndpoint Damages { get; }

    public DocumentAutomationEndpoint DocumentAutomations { get; }

    public DocumentCategoryEndpoint DocumentCategories { get; }

    public DocumentCommentEndpoint DocumentComments { get; }

    /// <summary>
    /// GetViewUri sends a DocumentJson that has a latest version to that version's page;
    /// DocumentVersions gives version access for a single document id.
    /// </summary>
    public DocumentEndpoint Documents { get; }

    public DocumentTemplateEndpoint DocumentTemplates { get; }

    /// <summary>
    /// Expense categories, fixed fee categories and activity descriptions all map to the same
    /// activity_categories page in GetViewUri.
    /// </summary>
    public ExpenseCategoryEndpoint ExpenseCategories { get; }

    public FixedFeeCategoryEndpoint FixedFeeCategories { get; }

    public FolderEndpoint Folders { get; }

    public GroupEndpoint Groups { get; }

    public ImportDetailEndpoint ImportDetails { get; }

    public LineItemEndpoint LineItems { get; }

    /// <summary>
    /// Like contacts, matters also map through a tuple with a custom field value to the matter's
    /// custom-fields page, and notes or relationships that carry a matter link to matter pages.
    /// </summary>
    public MatterEndpoint Matters { get; }

    public MatterStageEndpoint MatterStages { get; }

    /// <summary>
    /// Has an arm in GetApiUri but none in GetViewUri, so a medical record's view address falls
    /// through to the discard and is an empty string.
    /// </summary>
    public MedicalRecordEndpoint MedicalRecords { get; }

    public NoteEndpoint Notes { get; }

    public PaymentEndpoint Payments { get; }

    public PracticeAreaEndpoint PracticeAreas { get; }

    public RelationshipEndpoint Relationships { get; }

    public ReminderEndpoint Reminders { get; }

    /// <summary>
    /// Tags use string ids; GetViewUri returns an empty string for them while GetApiUri builds a
    /// real address through this endpoint.
    /// </summary>
    public TagEndpoint Tags { get; }

    public TaskCalendarEndpoint TaskCalendars { get; }

    public TaskEndpoint Tasks { get; }

    public TaskTemplateEndpoint TaskTemplates { get; }

    public TaskTemplateListEndpoint TaskTemplateLists { get; }

    public TaskTypeEndpoint TaskTypes { get; }

    public TextSnippetEndpoint TextSnippets { get; }

    public TimelineEventEndpoint TimelineEvents { get; }

    /// <summary>
    /// Its current-user request is the call FromAccessTokenHandlerAsync uses to verify credentials
    /// before returning a client.
    /// </summary>
    public UserEndpoint Users { get; }

    public UserInvitationEndpoint UserInvitations { get; }

    public UserRoleEndpoint UserRoles { get; }

    public UserTypeEndpoint UserTypes { get; }

    public UtbmsCodeEndpoint UtbmsCodes { get; }

    public UtbmsSetEndpoint UtbmsSets { get; }

    public WebHookEndpoint WebHooks { get; }

    /// <summary>
    /// Builds a new endpoint on every call, scoped to the given document id; nothing is cached, so
    /// two calls with the same id give two distinct instances.
    /// </summary>
    public DocumentVersionEndpoint DocumentVersions(long DocumentId) => new(DocumentId, this);

    /// <summary>
    /// Like DocumentVersions, this returns a fresh endpoint per call, bound to the given client
    /// portal id and this client.
    /// </summary>
    public ClientPortalMessageEndpoint ClientPortalMessages(long ClientPortalId) => new(ClientPortalId, this);

    /// <summary>
    ///     Create a client using a session token and shard.
    /// </summary>
    /// <param name="Shard">
    ///     The name of the shard to send requests to.
    /// </param>
    /// <param name="SessionToken">
    ///     An authenticated session token associated with the shard.
    /// </param>
    public static Task<ApiClient?> FromSessionTokenAsync(Shard Shard,
                                                         string SessionToken,
                                                         CancellationToken Token = default)
    {
        // Stays null for a blank token. The overload chain carries that null through to
        // FromAccessTokenHandlerAsync, which returns a null client without sending any request.
        SessionAccessToken? accessToken = null;

        if (SessionToken.IsNotBlank())
        {
            // Wraps the raw string as the session id of a new session token object.
            accessToken = new SessionAccessToken
            {
                SessionId = SessionToken,
                XsrfToken = ""
            };
        }

        // The local is typed SessionAccessToken?, so this binds to the session overload even when
        // the value is null. A bare null literal here would be ambiguous between the two
        // FromAccessTokenAsync overloads.
        return FromAccessTokenAsync(Shard, accessToken, Token);
    }

    /// <summary>
    ///     Create a client using an access token and shard.
    /// </summary>
    /// <param name="Shard">
    ///     The name of the shard to send requests to.
    /// </param>
    /// <param name="AccessToken">
    ///     An authenticated session token associated with the shard.
    /// </param>
    public static Task<ApiClient?> FromAccessTokenAsync(Shard Shard,
                                                        SessionAccessToken? AccessToken,
                                                        CancellationToken Token = default)
    {
        SessionAccessTokenHandler? handler = null;

        // The == true comparison turns the null-conditional result into false when the token is
        // null, so a null token and a blank session id both leave the handler null.
        if (AccessToken?.SessionId.IsNotBlank() == true)
        {
            handler = new SessionAccessTokenHandler(AccessToken);
        }

        // A null handler passes through to FromAccessTokenHandlerAsync, whose null check returns a
        // null client.
        return FromAccessTokenHandlerAsync(Shard, handler, Token);
    }

    /// <summary>
    ///     Create a client using an application access token and shard.
    /// </summary>
    /// <param name="Shard">
    ///     The name of the shard to send requests to.
    /// </param>
    /// <param name="AccessToken">
    ///     An application access token associated with the shard.
    /// </param>
    public static Task<ApiClient?> FromAppAccessTokenAsync(Shard Shard,
                                                           string AccessToken,
                                                           CancellationToken Token = default)
    {
        // Stays null for a blank string, which leads to a null client through the same chain as
        // the session path.
        AppAccessToken? accessToken = null;

        if (AccessToken.IsNotBlank())
        {
            accessToken = new AppAccessToken { AccessToken = AccessToken };
        }

        // The local is typed AppAccessToken?, so overload resolution picks the AppAccessToken
        // overload.
        return FromAccessTokenAsync(Shard, accessToken, Token);
    }

    /// <summary>
    ///     Create a client using an access token and shard.
    /// </summary>
    /// <param name="Shard">
    ///     The name of the shard to send requests to.
    /// </param>
    /// <param name="AccessToken">
    ///     An application access token associated with the shard.
    /// </param>
    public static Task<ApiClient?> FromAccessTokenAsync(Shard Shard,
                                                        AppAccessToken? AccessToken,
                                                        CancellationToken Token = default)
    {
        AppAccessTokenHandler? handler = null;

        // Uses the same null-and-blank gate as the session overload, applied here to the
        // AccessToken string.
        if (AccessToken?.AccessToken.IsNotBlank() == true)
        {
            handler = new AppAccessTokenHandler(AccessToken);
        }

        return FromAccessTokenHandlerAsync(Shard, handler, Token);
    }

    /// <summary>
    ///     Create a client using an access token handler and shard, verifying it by fetching the current user
    ///     with a fail-fast authenticated request. Returns <c>null</c> if the verification fails.
    /// </summary>
    /// <param name="Shard">
    ///     The name of the shard to send requests to.
    /// </param>
    /// <param name="Handler">
    ///     A handler for an access token associated with the shard.
    /// </param>
    public static async Task<ApiClient?> FromAccessTokenHandlerAsync(Shard Shard,
                                                                     AccessTokenHandler Handler,
                                                                     CancellationToken Token = default)
    {
        // Remains null on every path except a current-user response that carries a user id.
        ApiClient? value = default;

        // Handler is declared non-nullable, but the token overloads pass null for missing
        // credentials; this check turns that into a null result instead of constructing a client.
        if (Shard is not null && Handler is not null)
        {
            // An OperationCanceledException raised inside this block is caught below like any
            // other, so cancellation through Token also ends in a null result.
            try
            {
                // The probe client is built with the FailFast sender configuration and used only
                // for the check below; it is not returned.
                ApiClient client = new(Shard,
                                       Handler,
                                       ApiClientConfigurators.ConfigureAuthenticatedSender.FailFast());

                // A failure that surfaces as an exception lands in the catch, while a response
                // that parses but lacks data is handled by the null checks below.
                PageResponseJson<UserJson>? user =
                    await client.Users.GetCurrentUser.ByRequest().AsJsonOrExceptionAsync(true, Token).DefaultAwait();

                // Each link is null-checked, so a missing page, missing Data or missing Id all
                // count as failed verification.
                if (user?.Data?.Id is not null)
                {
                    // A second client with the Default sender configuration is returned instead of
                    // the probe, sharing the same Shard and Handler; this construction also
                    // creates another HttpClient.
                    value = new ApiClient(Shard, Handler, ApiClientConfigurators.ConfigureAuthenticatedSender.Default());
                }
            }
            catch (Exception exception)
            {
                // Any exception from construction or the probe is passed to Ignore instead of
                // propagating, and once Ignore returns, value is still null.
                exception.Ignore();
            }
        }

        return value;
    }

    protected string ShardUri(string RelativePath) => $"https://{Shard.HostName}{RelativePath}";

    /// <summary>
    /// Arms are tried top to bottom and the first match wins, so the property patterns for notes,
    /// relationships, document versions and documents are checked before the generic
    /// IdReferenceJson arms. A note with both a contact and a matter links to the contact's notes.
    /// A DocumentJson with a latest version recurses into the version arm: version 3 of document 7
    /// gives ".../documents/7/details?version_number=3". A boxed two-element tuple of a contact or
    /// matter with a custom field value links to that record's custom-fields page. An empty string
    /// means no page is known.
    /// </summary>
    public string GetViewUri(object Input) => Input switch
    {

        NoteJson { Contact: not null } => ShardUri($"/nc/#/contacts/{Input.Cast<NoteJson>().Contact.Id}/notes"),
        NoteJson { Matter: not null } => ShardUri($"/nc/#/matters/{Input.Cast<NoteJson>().Matter.Id}/notes"),
        RelationshipJson { Matter: not null } => ShardUri($"/nc/#/matters/{Input.Cast<RelationshipJson>().Matter.Id}"),

        DocumentVersionJson { Version_Number: not null } version =>
            ShardUri($"/nc/#/documents/{version.Document_Id}/details?version_number={version.Version_Number}"),
        DocumentVersionJson version => ShardUri($"/nc/#/documents/{version.Document_Id}/details"),
        DocumentJson { Latest_Document_Version: not null } document =>
            GetViewUri(document.Latest_Document_Version),

        (ContactJson contact, CustomFieldValueJson) => ShardUri($"/nc/#/contacts/{contact.Id}/custom-fields"),
        (MatterJson matter, CustomFieldValueJson) => ShardUri($"/nc/#/matters/{matter.Id}/custom-fields"),


        // CalendarEntryEndpoint
        IdReferenceJson<string, CalendarEntryJson> => "",

        // TagEndpoint
        IdReferenceJson<string, TagJson> => "",

        // ActivityDescriptionEndpoint
        IdReferenceJson<long, ActivityDescriptionJson> => ShardUri($"/nc/#/activity_categories"),

        // ActivityEndpoint
        IdReferenceJson<long, ActivityJson> activity => ShardUri($"/nc/#/activities?activityId={activity.Id}"),

        // ActivityRateEndpoint
        IdReferenceJson<long, ActivityRateJson> => "",

        // AllocationEndpoint
        IdReferenceJson<long, AllocationJson> => "",

        // BankAccountEndpoint
        IdReferenceJson<long, BankAccountJson> account => ShardUri($"/nc/#/bank_accounts/{account.Id}"),

        // BankTransactionEndpoint
        IdReferenceJson<long, BankTransactionJson> => "",

        // BillEndpoint
        IdReferenceJson<long, BillJson> bill => ShardUri($"/nc/#/bills/{bill.Id}"),

        // BillThemeEndpoint
        IdReferenceJson<long, BillThemeJson> theme =>
            ShardUri($"/nc/#/settings/billing/bill-themes/{theme.Id}"),

        // BulkActionEndpoint
        IdReferenceJson<long, BulkActionJson> => "",

        // CalendarEndpoint
        IdReferenceJson<long, CalendarJson> => "",

        // CalendarEntryEventTypeEndpoint
        IdReferenceJson<long, CalendarEntryEventTypeJson> => "",

        // ClientPortalEndpoint
        IdReferenceJson<long, ClientPortalJson> => "",

        // CommunicationEndpoint
        IdReferenceJson<long, CommunicationJson> communication =>
            ShardUri($"/communications/logs?id={communication.Id}"),

        // ContactEndpoint
        IdReferenceJson<long, ContactJson> contact => ShardUri($"/nc/#/contacts/{contact.Id}"),

        // ConversationEndpoint
        IdReferenceJson<long, ConversationJson> => "",

        // ConversationMessageEndpoint
        IdReferenceJson<long, ConversationMessageJson> => "",

        // CreditCardEndpoint
        IdReferenceJson<long, CreditCardJson> => "",

        // CreditMemoEndpoint
        IdReferenceJson<long, CreditMemoJson> => "",

        // CurrencyEndpoint
        IdReferenceJson<long, CurrencyJson> => "",

        // CustomActionEndpoint
        IdReferenceJson<long, CustomActionJson> => "",

        // CustomFieldDefinitionEndpoint
        IdReferenceJson<long, CustomFieldDefinitionJson> => ShardUri($"/nc/#/settings?path=settings%2Fcustom_fields"),

        // CustomFieldGroupEndpoint
        IdReferenceJson<long, CustomFieldGroupJson> => ShardUri(
            $"/nc/#/settings?path=settings%2Fcustom_fields%3Fparent_type%3Dmatter%26prefix%3Dcustom_matter_field_sets"),

        // DamageEndpoint
        IdReferenceJson<long, DamageJson> => "",

        // DocumentAutomationEndpoint
        IdReferenceJson<long, DocumentAutomationJson> => "",

        // DocumentCategoryEndpoint
        IdReferenceJson<long, DocumentCategoryJson> => ShardUri($"/nc/#/documents/categories"),

        // DocumentCommentEndpoint
        IdReferenceJson<long, DocumentCommentJson> => "",

        // DocumentEndpoint
        IdReferenceJson<long, DocumentJson> document => ShardUri($"/nc/#/documents/{document.Id}/details"),

        // DocumentTemplateEndpoint
        IdReferenceJson<long, DocumentTemplateJson> => ShardUri($"/nc/#/documents/templates"),

        // ExpenseCategoryEndpoint
        IdReferenceJson<long, ExpenseCategoryJson> => ShardUri($"/nc/#/activity_categories"),

        // FixedFeeCategoryEndpoint
        IdReferenceJson<long, FixedFeeCategoryJson> => ShardUri($"/nc/#/activity_categories"),

        // FolderEndpoint
        IdReferenceJson<long, FolderJson> folder => ShardUri($"/nc/#/documents?folderId={folder.Id}"),

        // GroupEndpoint
        IdReferenceJson<long, GroupJson> group => ShardUri($"/nc/#/settings/groups/{group.Id}/edit"),

        // ImportDetailEndpoint
        IdReferenceJson<long, ImportDetailJson> => ShardUri($"/nc/#/settings/data_imports"),

        // LineItemEndpoint
        IdReferenceJson<long, LineItemJson> => "",

        // MatterEndpoint
        IdReferenceJson<long, MatterJson> matter => ShardUri($"/nc/#/matters/{matter.Id}"),

        // MatterStageEndpoint
        IdReferenceJson<long, MatterStageJson> => "",

        // NoteEndpoint
        IdReferenceJson<long, NoteJson> => "",

        // PaymentEndpoint
        IdReferenceJson<long, PaymentJson> => "",

        // PracticeAreaEndpoint
        IdReferenceJson<long, PracticeAreaJson> => ShardUri($"/nc/#/settings/practice_areas"),

        // RelationshipEndpoint
        IdReferenceJson<long, RelationshipJson> => "",

        // ReminderEndpoint
        IdReferenceJson<long, ReminderJson> => "",

        // TaskCalendarEndpoint
        IdReferenceJson<long, TaskCalendarJson> => "",

        // TaskEndpoint
        IdReferenceJson<long, TaskJson> task => ShardUri($"/nc/#/tasks?id={task.Id}"),

        // TaskTemplateEndpoint
        IdReferenceJson<long, TaskTemplateJson> => "",

        // TaskTemplateListEndpoint
        IdReferenceJson<long, TaskTemplateListJson> templateList =>
            ShardUri($"/nc/#/tasks/lists/{templateList.Id}"),

        // TaskTypeEndpoint
        IdReferenceJson<long, TaskTypeJson> => ShardUri($"/nc/#/tasks/v1?path=task_types"),

        // TextSnippetEndpoint
        IdReferenceJson<long, TextSnippetJson> => ShardUri($"/nc/#/settings/text-snippets"),

        // UserEndpoint
        IdReferenceJson<long, UserJson> user => ShardUri($"/nc/#/settings?path=users/{user.Id}"),

        // UserInvitationEndpoint
        IdReferenceJson<long, UserInvitationJson> => "",

        // UserRoleEndpoint
        IdReferenceJson<long, UserRoleJson> => "",

        // UserTypeEndpoint
        IdReferenceJson<long, UserTypeJson> => "",

        // UtbmsCodeEndpoint
        IdReferenceJson<long, UtbmsCodeJson> => "",

        // UtbmsSetEndpoint
        IdReferenceJson<long, UtbmsSetJson> => ShardUri("/nc/#/settings/billing/utbms-codes"),

        // WebHookEndpoint
        IdReferenceJson<long, WebHookJson> => "",

        _ => ""
    };

    /// <summary>
    /// Each IdReferenceJson arm delegates to the matching endpoint's
    /// GetItem.WithId(...).GetViewUrl(), so the address format lives in the endpoint rather than
    /// here. Unlike GetViewUri, there are no property-pattern or tuple arms. Calendar entries, tags
    /// and medical records get real addresses here instead of an empty string. Input that matches
    /// no arm returns an empty string.
    /// </summary>
    public string GetApiUri(object Input) => Input switch
    {
        // CalendarEntryEndpoint
        IdReferenceJson<string, CalendarEntryJson> entry => CalendarEntries.GetItem.WithId(entry.Id).GetViewUrl(),

        // TagEndpoint
        IdReferenceJson<string, TagJson> tag => Tags.GetItem.WithId(tag.Id).GetViewUrl(),

        // ActivityDescriptionEndpoint
        IdReferenceJson<long, ActivityDescriptionJson> description =>
            ActivityDescriptions.GetItem.WithId(description.Id).GetViewUrl(),

        // ActivityEndpoint
        IdReferenceJson<long, ActivityJson> activity => Activities.GetItem.WithId(activity.Id).GetViewUrl(),

        // ActivityRateEndpoint
        IdReferenceJson<long, ActivityRateJson> rate => ActivityRates.GetItem.WithId(rate.Id).GetViewUrl(),

        // AllocationEndpoint
        IdReferenceJson<long, AllocationJson> allocation => Allocations.GetItem.WithId(allocation.Id).GetViewUrl(),

        // BankAccountEndpoint
        IdReferenceJson<long, BankAccountJson> account => BankAccounts.GetItem.WithId(account.Id).GetViewUrl(),

        // BankTransactionEndpoint
        IdReferenceJson<long, BankTransactionJson> transaction =>
            BankTransactions.GetItem.WithId(transaction.Id).GetViewUrl(),

        // BillEndpoint
        IdReferenceJson<long, BillJson> bill => Bills.GetItem.WithId(bill.Id).GetViewUrl(),

        // BillThemeEndpoint
        IdReferenceJson<long, BillThemeJson> theme => BillThemes.GetItem.WithId(theme.Id).GetViewUrl(),

        // BulkActionEndpoint
        IdReferenceJson<long, BulkActionJson> action => BulkActions.GetItem.WithId(action.Id).GetViewUrl(),

        // CalendarEndpoint
        IdReferenceJson<long, CalendarJson> calendar => Calendars.GetItem.WithId(calendar.Id).GetViewUrl(),

        // CalendarEntryEventTypeEndpoint
        IdReferenceJson<long, CalendarEntryEventTypeJson> type =>
            CalendarEntryEventTypes.GetItem.WithId(type.Id).GetViewUrl(),

        // ClientPortalEndpoint
        IdReferenceJson<long, ClientPortalJson> portal => ClientPortals.GetItem.WithId(portal.Id).GetViewUrl(),

        // CommunicationEndpoint
        IdReferenceJson<long, CommunicationJson> communication =>
            Communications.GetItem.WithId(communication.Id).GetViewUrl(),

        // ContactEndpoint
        IdReferenceJson<long, ContactJson> contact => Contacts.GetItem.WithId(contact.Id).GetViewUrl(),

        // ConversationEndpoint
        IdReferenceJson<long, ConversationJson> conversation =>
            Conversations.GetItem.WithId(conversation.Id).GetViewUrl(),

        // ConversationMessageEndpoint
        IdReferenceJson<long, ConversationMessageJson> message =>
            ConversationMessages.GetItem.WithId(message.Id).GetViewUrl(),

        // CreditCardEndpoint
        IdReferenceJson<long, CreditCardJson> card => CreditCards.GetItem.WithId(card.Id).GetViewUrl(),

        // CreditMemoEndpoint
        IdReferenceJson<long, CreditMemoJson> memo => CreditMemos.GetItem.WithId(memo.Id).GetViewUrl(),

        // CurrencyEndpoint
        IdReferenceJson<long, CurrencyJson> currency => Currencies.GetItem.WithId(currency.Id).GetViewUrl(),

        // CustomActionEndpoint
        IdReferenceJson<long, CustomActionJson> action => CustomActions.GetItem.WithId(action.Id).GetViewUrl(),

        // CustomFieldDefinitionEndpoint
        IdReferenceJson<long, CustomFieldDefinitionJson> definition =>
            CustomFieldDefinitions.GetItem.WithId(definition.Id).GetViewUrl(),

        // CustomFieldGroupEndpoint
        IdReferenceJson<long, CustomFieldGroupJson> group =>
            CustomFieldGroups.GetItem.WithId(group.Id).GetViewUrl(),

        // DamageEndpoint
        IdReferenceJson<long, DamageJson> damage => Damages.GetItem.WithId(damage.Id).GetViewUrl(),

        // DocumentAutomationEndpoint
        IdReferenceJson<long, DocumentAutomationJson> automation =>
            DocumentAutomations.GetItem.WithId(automation.Id).GetViewUrl(),

        // DocumentCategoryEndpoint
        IdReferenceJson<long, DocumentCategoryJson> category =>
            DocumentCategories.GetItem.WithId(category.Id).GetViewUrl(),

        // DocumentCommentEndpoint
        IdReferenceJson<long, DocumentCommentJson> comment =>
            DocumentComments.GetItem.WithId(comment.Id).GetViewUrl(),

        // DocumentEndpoint
        IdReferenceJson<long, DocumentJson> document => Documents.GetItem.WithId(document.Id).GetViewUrl(),

        // DocumentTemplateEndpoint
        IdReferenceJson<long, DocumentTemplateJson> template =>
            DocumentTemplates.GetItem.WithId(template.Id).GetViewUrl(),

        // ExpenseCategoryEndpoint
        IdReferenceJson<long, ExpenseCategoryJson> category =>
            ExpenseCategories.GetItem.WithId(category.Id).GetViewUrl(),

        // FixedFeeCategoryEndpoint
        IdReferenceJson<long, FixedFeeCategoryJson> category =>
            FixedFeeCategories.GetItem.WithId(category.Id).GetViewUrl(),

        // FolderEndpoint
        IdReferenceJson<long, FolderJson> folder => Folders.GetItem.WithId(folder.Id).GetViewUrl(),

        // GroupEndpoint
        IdReferenceJson<long, GroupJson> group => Groups.GetItem.WithId(group.Id).GetViewUrl(),

        // ImportDetailEndpoint
        IdReferenceJson<long, ImportDetailJson> details => ImportDetails.GetItem.WithId(details.Id).GetViewUrl(),

        // LineItemEndpoint
        IdReferenceJson<long, LineItemJson> item => LineItems.GetItem.WithId(item.Id).GetViewUrl(),

        // MatterEndpoint
        IdReferenceJson<long, MatterJson> matter => Matters.GetItem.WithId(matter.Id).GetViewUrl(),

        // MatterStageEndpoint
        IdReferenceJson<long, MatterStageJson> stage => MatterStages.GetItem.WithId(stage.Id).GetViewUrl(),

        // MedicalRecordEndpoint
        IdReferenceJson<long, MedicalRecordJson> record => MedicalRecords.GetItem.WithId(record.Id).GetViewUrl(),

        // NoteEndpoint
        IdReferenceJson<long, NoteJson> note => Notes.GetItem.WithId(note.Id).GetViewUrl(),

        // PaymentEndpoint
        IdReferenceJson<long, PaymentJson> payment => Payments.GetItem.WithId(payment.Id).GetViewUrl(),

        // PracticeAreaEndpoint
        IdReferenceJson<long, PracticeAreaJson> practice => PracticeAreas.GetItem.WithId(practice.Id).GetViewUrl(),

        // RelationshipEndpoint
        IdReferenceJson<long, RelationshipJson> relationship =>
            Relationships.GetItem.WithId(relationship.Id).GetViewUrl(),

        // ReminderEndpoint
        IdReferenceJson<long, ReminderJson> reminder => Reminders.GetItem.WithId(reminder.Id).GetViewUrl(),

        // TaskCalendarEndpoint
        IdReferenceJson<long, TaskCalendarJson> calendar => TaskCalendars.GetItem.WithId(calendar.Id).GetViewUrl(),

        // TaskEndpoint
        IdReferenceJson<long, TaskJson> task => Tasks.GetItem.WithId(task.Id).GetViewUrl(),

        // TaskTemplateEndpoint
        IdReferenceJson<long, TaskTemplateJson> template =>
            TaskTemplates.GetItem.WithId(template.Id).GetViewUrl(),

        // TaskTemplateListEndpoint
        IdReferenceJson<long, TaskTemplateListJson> list =>
            TaskTemplateLists.GetItem.WithId(list.Id).GetViewUrl(),

        // TaskTypeEndpoint
        IdReferenceJson<long, TaskTypeJson> type => TaskTypes.GetItem.WithId(type.Id).GetViewUrl(),

        // TextSnippetEndpoint
        IdReferenceJson<long, TextSnippetJson> snippet => TextSnippets.GetItem.WithId(snippet.Id).GetViewUrl(),

        // UserEndpoint
        IdReferenceJson<long, UserJson> user => Users.GetItem.WithId(user.Id).GetViewUrl(),

        // UserInvitationEndpoint
        IdReferenceJson<long, UserInvitationJson> invitation =>
            UserInvitations.GetItem.WithId(invitation.Id).GetViewUrl(),

        // UserRoleEndpoint
        IdReferenceJson<long, UserRoleJson> role => UserRoles.GetItem.WithId(role.Id).GetViewUrl(),

        // UserTypeEndpoint
        IdReferenceJson<long, UserTypeJson> type => UserTypes.GetItem.WithId(type.Id).GetViewUrl(),

        // UtbmsCodeEndpoint
        IdReferenceJson<long, UtbmsCodeJson> code => UtbmsCodes.GetItem.WithId(code.Id).GetViewUrl(),

        // UtbmsSetEndpoint
        IdReferenceJson<long, UtbmsSetJson> set => UtbmsSets.GetItem.WithId(set.Id).GetViewUrl(),

        // WebHookEndpoint
        IdReferenceJson<long, WebHookJson> hook => WebHooks.GetItem.WithId(hook.Id).GetViewUrl(),

        _ => ""
    };
}
