/*
 * Builds an authenticated client for a remote JSON API from an application and its access token,
 * and exposes one endpoint object per resource, each holding a back-reference to this client.
 * Every request funnels through SendAsync. The verb helpers supply method, URI and body, the
 * shared builder adds a bearer header and asks for JSON, the sender transmits it, and
 * ApiClientSerializer reads the reply. FromAuthCodeAsync exchanges a code for a token and hands it
 * to FromAccessTokenAsync, which probes the current user before returning a usable client.
 * GetViewUri turns fetched records into web links on the shard.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Message;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public partial class ApiClient : DisplayClass
{
    public Shard Shard {
        get;
    }
    public Application Application {
        get;
    }
    /// <summary>
    /// Holds the whole authorization response, but only its Access_Token is read when requests are
    /// prepared; nothing here replaces it, so a new client is needed for a new token.
    /// </summary>
    public AuthorizationResponseJson AccessToken {
        get;
    }
    /// <summary>
    /// Built once in the constructor and used as the starting point for every request this client
    /// sends.
    /// </summary>
    public IHttpRequestMessageBuilder MessageBuilder {
        get;
    }
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender {
        get;
    }

    /// <summary>
    /// Typed as object so endpoints with different generic JSON types can share one array for
    /// GetEndpoint to search.
    /// </summary>
    protected ImmutableArray<Object> Endpoints {
        get;
    }
    /// <summary>
    /// Returns the first registered endpoint whose runtime type is an Endpoint&lt;TJson&gt;. First
    /// throws InvalidOperationException when none matches, so a TJson without an entry in Endpoints
    /// fails here. If several match, list order decides.
    /// </summary>
    public Endpoint<TJson> GetEndpoint<TJson>()
        where TJson : JsonBase
    {
        return Endpoints.OfType<Endpoint<TJson>>().First();
    }
    public CampaignEndpoint Campaign {
        get;
    }
    public CompanyEndpoint Company {
        get;
    }
    public CustomContactTypeEndpoint CustomContactType {
        get;
    }
    public CustomFieldDefinitionEndpoint CustomFieldDefinition {
        get;
    }
    public DocumentFileEndpoint DocumentFile {
        get;
    }
    public DocumentFolderEndpoint DocumentFolder {
        get;
    }
    public EmailAddressEndpoint EmailAddress {
        get;
    }
    public EventEndpoint Event {
        get;
    }
    public EventTypeEndpoint EventType {
        get;
    }
    public ExpenseActivityEndpoint ExpenseActivity {
        get;
    }
    public FormEndpoint Form {
        get;
    }
    public InvoiceEndpoint Invoice {
        get;
    }
    public LocationEndpoint Location {
        get;
    }
    public MatterEndpoint Matter {
        get;
    }
    public MatterSubStatusEndpoint MatterSubStatus {
        get;
    }
    public NoteEndpoint Note {
        get;
    }
    public PersonEndpoint Contact {
        get;
    }
    public PhoneNumberEndpoint PhoneNumber {
        get;
    }
    public PipelineEndpoint Pipeline {
        get;
    }
    public PostalAddressEndpoint PostalAddress {
        get;
    }
    public PracticeAreaEndpoint PracticeArea {
        get;
    }
    public RelationshipEndpoint Relationship {
        get;
    }
    public RelationshipTypeEndpoint RelationshipType {
        get;
    }
    public SourceEndpoint Source {
        get;
    }
    public StageEndpoint Stage {
        get;
    }
    public TagEndpoint Tag {
        get;
    }
    public TaskEntryEndpoint TaskEntry {
        get;
    }
    public TimeActivityEndpoint TimeActivity {
        get;
    }
    public TransactionEndpoint Transaction {
        get;
    }
    public UserEndpoint User {
        get;
    }

    /// <summary>
    /// Private so clients come only from the static factories, which check the token before
    /// constructing.
    /// </summary>
    private ApiClient(Shard Shard, Application Application, AuthorizationResponseJson Authorization, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender)
    {
        this.Shard = Shard;
        this.Application = Application;
        AccessToken = Authorization;
        // Registers ActionAuthorizationAsync as the builder's authorization step, so the bearer
        // header comes from AccessToken rather than being set by each caller.
        MessageBuilder   = new HttpRequestMessageBuilder()
                          .ActionAuthorization(ActionAuthorizationAsync)
                           .AcceptJson();
        this.MessageSender = MessageSender;
        // Endpoints are created after MessageBuilder and MessageSender are assigned, since they
        // reach the network through this client.
        Campaign = new() { ApiClient = this };
        Company = new() { ApiClient = this };
        CustomContactType = new() { ApiClient = this };
        CustomFieldDefinition = new() { ApiClient = this };
        DocumentFile = new() { ApiClient = this };
        DocumentFolder = new() { ApiClient = this };
        EmailAddress = new() { ApiClient = this };
        Event = new() { ApiClient = this };
        EventType = new() { ApiClient = this };
        ExpenseActivity = new() { ApiClient = this };
        Form = new() { ApiClient = this };
        Invoice = new() { ApiClient = this };
        Location = new() { ApiClient = this };
        Matter = new() { ApiClient = this };
        MatterSubStatus = new() { ApiClient = this };
        Note = new() { ApiClient = this };
        Contact = new() { ApiClient = this };
        PhoneNumber = new() { ApiClient = this };
        Pipeline = new() { ApiClient = this };
        PostalAddress = new() { ApiClient = this };
        PracticeArea = new() { ApiClient = this };
        Relationship = new() { ApiClient = this };
        RelationshipType = new() { ApiClient = this };
        Source = new() { ApiClient = this };
        Stage = new() { ApiClient = this };
        Tag = new() { ApiClient = this };
        TaskEntry = new() { ApiClient = this };
        TimeActivity = new() { ApiClient = this };
        Transaction = new() { ApiClient = this };
        User = new() { ApiClient = this };
        // A new endpoint property must also be listed here, or GetEndpoint<TJson> cannot find it.
        Endpoints =
        [
            Campaign,
            Company,
            CustomContactType,
            CustomFieldDefinition,
            DocumentFile,
            DocumentFolder,
            EmailAddress,
            Event,
            EventType,
            ExpenseActivity,
            Form,
            Invoice,
            Location,
            Matter,
            MatterSubStatus,
            Note,
            Contact,
            PhoneNumber,
            Pipeline,
            PostalAddress,
            PracticeArea,
            Relationship,
            RelationshipType,
            Source,
            Stage,
            Tag,
            TaskEntry,
            TimeActivity,
            Transaction,
            User,
        ];
    }

    private async
    Task
    ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        // Uses the raw access token string from the stored authorization response as the bearer
        // credential.
        Input.AddAuthorizationBearer(AccessToken.Access_Token);
    }

    /// <summary>
    /// GET and DELETE pass null content, while PUT, PATCH and POST forward their body. All of them
    /// share the SendAsync path below.
    /// </summary>
    public Task<TJson>
    GetAsync<TJson>(string Uri, CancellationToken Token = default)
    where TJson : class
    {
        return SendAsync<TJson>(HttpMethod.Get, Uri, null, Token);
    }
    public Task<TJson>
    PutAsync<TJson>(string Uri, object Content, CancellationToken Token = default)
    where TJson : class
    {
        return SendAsync<TJson>(HttpMethod.Put, Uri, Content, Token);
    }
    public Task<TJson>
    PatchAsync<TJson>(string Uri, object Content, CancellationToken Token = default)
    where TJson : class
    {
        return SendAsync<TJson>(HttpMethod.Patch, Uri, Content, Token);
    }
    public Task<TJson>
    PostAsync<TJson>(string Uri, object Content, CancellationToken Token = default)
    where TJson : class
    {
        return SendAsync<TJson>(HttpMethod.Post, Uri, Content, Token);
    }
    public Task<TJson>
    DeleteAsync<TJson>(string Uri, CancellationToken Token = default)
    where TJson : class
    {
        return SendAsync<TJson>(HttpMethod.Delete, Uri, null, Token);
    }
    public
    async
    Task<TJson>
    SendAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
    {
        // The response status is not inspected here. Whatever body comes back is read as text and
        // deserialized into TJson, so any retry on error statuses depends on the sender this
        // client was built with.
        var response = await MessageSender.SendAsync(Message).DefaultAwait();
        var content = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
        return ApiClientSerializer.Instance.Deserialize<TJson>(content);
    }
    public
    Task<TJson>
    SendAsync<TJson>(HttpMethod Method, string Uri, object? Content, CancellationToken Token = default)
    {
        var content = Content as object;
        // When CustomContent yields an ExpandoObject for the payload, that replaces the original
        // object before serialization. Otherwise the original body, null for GET and DELETE, is
        // serialized as given.
        var dynamicContent    = CustomContent.GetContent<ExpandoObject>(content);
        if (dynamicContent is not null) content = dynamicContent;
        // Method, URI and JSON body are set on the shared builder using the same serializer that
        // later reads the response.
        var Message = 
        MessageBuilder
        .HttpMethod(Method)
        .Uri(Uri)
        .JsonContent(content!, ApiClientSerializer.Instance)
        ;
        return SendAsync<TJson>(Message, Token);
    }

    private static
    void
    CreateSenders(
        out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Fast,
        out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Reliable
    ){
        // Both senders share one HttpClient. Only the reliable one is wrapped to retry on HTTP
        // status errors and on exceptions.
        var client      = HttpClientFactory.Create();
        Fast            = HttpRequestMessageSenders.SendUsingHttpClient(client);
        Reliable        = HttpRequestMessageSenders.SendUsingHttpClient(client).RetryOnHttpStatusErrors().RetryOnException();
    }
    public static
    async
    Task<ApiClient?>
    FromAccessTokenAsync(Application App, AuthorizationResponseJson? AccessToken, CancellationToken Token = default)
    {
        // Stays null unless every step succeeds, so callers get null rather than an exception for
        // a bad token.
        ApiClient? result       = default;
        try{
            // The probe runs on the non-retrying sender, so an invalid token fails on the first
            // attempt instead of going through retries.
            CreateSenders(out var NoRetry, out var Retry);
            var ApiClient       = FromAccessToken(App, AccessToken, NoRetry);
            if (ApiClient is not null)
            {
                var User        = await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
                // Success means the current-user call returned an id. The probe client is then
                // discarded and a second client is built over the retrying sender for real use.
                if (User?.Data?.Id is not null) result = FromAccessToken(App, AccessToken, Retry);
            }
        }
        catch (Exception exception)
        {
            // Any failure during sender creation, construction or the probe is swallowed, and the
            // method returns null.
            exception.Ignore();
        }
        return result;
    }
    private static
    ApiClient?
    FromAccessToken(Application App, AuthorizationResponseJson? AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender)
    {
        ApiClient? result       = default;
        // A null application, a missing or blank token, or a null sender all yield null instead of
        // a client.
        if (App is not null && AccessToken?.Access_Token is string token && token.IsNotBlank() && MessageSender is not null)
        {
            result          = new(App.Shard, App, AccessToken, MessageSender);
        }
        return result;
    }
    public static
    Task<ApiClient?>
    FromAuthCodeAsync(Application App, string Code, CancellationToken Token = default)
    {
        // Uses the application's own redirect URI when set, falling back to AppRedirectUri, which
        // must match the one used when the code was issued.
        return FromAuthCodeAsync(App, Code, App.RedirectUri ?? AppRedirectUri, Token);
    }
    public static
    async
    Task<ApiClient?>
    FromAuthCodeAsync(Application App, string Code, string RedirectUri, CancellationToken Token = default)
    {
        // Exceptions from the code exchange are not caught here and propagate to the caller. A
        // null or tokenless response leads FromAccessTokenAsync to return null.
        var AccessToken = await AuthorizationEndpoint.GetAuthorizationResponseAsync(App, Code, RedirectUri, Token).DefaultAwait();
        return await FromAccessTokenAsync(App, AccessToken, Token).DefaultAwait();
    }

    public string GetViewUri(object? Input)
    {
        // Each record type maps to its web path on the shard. For example, a MatterJson with Id 42
        // gives Shard.Web.AbsoluteUri(MattersPath + 42 + MattersPathPart). Notes are linked under
        // their parent: contact, company, or prospect (under the matters path). Notes with any
        // other parent, null input and unlisted types fall through to AppRedirectUri.
        var result = Input switch
        {
            MatterJson      matter          => $@"{Shard.Web.AbsoluteUri(MattersPath               + matter.Id             + MattersPathPart)}",
            PipelineJson    pipeline        => $@"{Shard.Web.AbsoluteUri(PipelinesPath             + pipeline.Id)}",
            PracticeAreaJson practiceArea   => $@"{Shard.Web.AbsoluteUri(PracticeAreasPath         + practiceArea.Id       + PracticeAreasPathPart)}",
            PersonJson      contact         => $@"{Shard.Web.AbsoluteUri(ContactsPath              + contact.Id            + ContactsPathPart)}",
            CompanyJson     company         => $@"{Shard.Web.AbsoluteUri(CompaniesPath             + company.Id            + CompaniesPathPart)}",
            NoteJson        {
                Relationships.Notable.Data  : { Type: JsonType.Contact,    Id: var contactId   } 
            }   note                        => Shard.Web.AbsoluteUri(ContactsPath + contactId + NotesPath + note.Id + NotesPathPart),
            NoteJson        {
                Relationships.Notable.Data  : { Type: JsonType.Company,    Id: var companyId   } 
            }   note                        => Shard.Web.AbsoluteUri(CompaniesPath + companyId + NotesPath + note.Id + NotesPathPart),
            NoteJson        {
                Relationships.Notable.Data  : { Type: JsonType.Prospect,   Id: var matterId    } 
            }   note                        => Shard.Web.AbsoluteUri(MattersPath + matterId + NotesPath + note.Id + NotesPathPart),
            TimeActivityJson    timeActivity        => $@"{Shard.Web.AbsoluteUri(TimeActivitiesPath  + timeActivity.Id       + TimeActivitiesPathPart)}",
            ExpenseActivityJson expenseActivity     => $@"{Shard.Web.AbsoluteUri(ExpenseActivitiesPath    + expenseActivity.Id    + ExpenseActivitiesPathPart)}",
            InvoiceJson         invoice             => $@"{Shard.Web.AbsoluteUri(InvoicesPath       + invoice.Id            + InvoicesPathPart)}",
            EventJson           eventmatic          => $@"{Shard.Web.AbsoluteUri(EventsPath         + eventmatic.Id         + EventsPathPart)}",
            TaskEntryJson       taskentry           => $@"{Shard.Web.AbsoluteUri(TaskEntriesPath    + taskentry.Id          + TaskEntriesPathPart)}",
            UserJson            user                => $@"{Shard.Web.AbsoluteUri(UsersPath          + user.Id               + UsersPathPart)}",
            TagJson             tag                 => $@"{Shard.Web.AbsoluteUri(TagsPath           + tag.Id)}",
            _ => AppRedirectUri,
        };
        return result;
    }
}
