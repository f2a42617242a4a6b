/*
 * Builds an authenticated client for one shard's web API and exposes a fixed set of endpoint
 * objects. Each endpoint holds a reference back to the client and sends its requests through the
 * client's shared sender. A client is made either from a session cookie or by posting a login
 * form. Either way, it is returned only after a probe call for the current user succeeds, and the
 * returned client then retries failed sends. GetJsonAsync is the common path for endpoint calls:
 * it builds an optional JSON body, sends it, and deserializes the response text. The custom-field
 * base class turns one or many screen payloads into a lookup keyed by field id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial class ApiClient
{
    /// <summary>
    /// Supplies the host name that AbsoluteUri and the login request use to build addresses.
    /// </summary>
    public Shard Shard { get; }
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultClient { get; }

    /// <summary>
    /// Private, so in the code shown only TryCreateApiClientAsync creates instances. The shard and
    /// sender are set before the endpoints are created, so both are in place by the time any
    /// endpoint gets this client.
    /// </summary>
    private ApiClient(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultClient, Shard Shard)
    {
        this.Shard = Shard;
        this.DefaultClient = DefaultClient;
        User = new UserEndpoint { ApiClient = this};
        PracticeArea = new PracticeAreaEndpoint { ApiClient = this};
        PracticeAreaCustomFieldDefinition = new PracticeAreaCustomFieldDefinitionEndpoint { ApiClient = this};
        CustomFormTemplate = new CustomFormTemplateEndpoint { ApiClient = this};
        IntakeFormCustomFieldValues = new IntakeFormCustomFieldValueEndpoint { ApiClient = this};
        CustomFormInstance = new CustomFormInstanceEndpoint { ApiClient = this};
        Contact = new ContactEndpoint { ApiClient = this};
        ContactCategory = new ContactCategoryEndpoint { ApiClient = this};
        ContactCustomFieldDefinition = new ContactCustomFieldDefinitionEndpoint { ApiClient = this};
        ContactCustomFieldValue = new ContactCustomFieldValueEndpoint { ApiClient = this};
        Matter = new MatterEndpoint { ApiClient = this};
        MatterField = new MatterFieldEndpoint { ApiClient = this};
        MatterCustomFieldValue = new MatterCustomFieldValueEndpoint { ApiClient = this};
        MatterParticipatingContacts = new MatterParticipatingContactEndpoint { ApiClient = this};
        MatterParticipatingUsers = new MatterParticipatingUserEndpoint { ApiClient = this};
        MatterNotes = new MatterNoteEndpoint { ApiClient = this};
        TaskEntries = new TaskEntryEndpoint { ApiClient = this};
        CalendarEntry = new CalendarEntryEndpoint { ApiClient = this};
        CalendarEntryCategory = new CalendarEntryCategoryEndpoint { ApiClient = this};
        Communication = new CommunicationEndpoint { ApiClient = this};
        CommunicationAttachment = new CommunicationAttachmentEndpoint { ApiClient = this};
        TimeActivity = new TimeActivityEndpoint { ApiClient = this};
        ExpenseActivity = new ExpenseActivityEndpoint { ApiClient = this};
        FeeActivity = new FeeActivityEndpoint { ApiClient = this};
        Check = new CheckEndpoint { ApiClient = this};
        Export = new ExportEndpoint { ApiClient = this};
        Invoice = new InvoiceEndpoint { ApiClient = this};
        GlCategory = new GlCategoryEndpoint { ApiClient = this};
        LedgerConfig = new LedgerConfigEndpoint { ApiClient = this};
        MatterLedger = new MatterLedgerEndpoint { ApiClient = this};
        DocumentFile = new DocumentFileEndpoint { ApiClient = this};
        DocumentFolder = new DocumentFolderEndpoint { ApiClient = this};
        DocumentComment = new DocumentCommentEndpoint { ApiClient = this};
        OriginatingSource = new OriginatingSourceEndpoint { ApiClient = this};
        ExternalDms = new ExternalDmsEndpoint { ApiClient = this};
        // The order of this list decides which endpoint the TryGet methods return when two
        // endpoints implement the same interface for the same JSON type: the earlier one wins.
        // AsImmutableArray wraps the array from the collection expression rather than copying it.
        Endpoints = ImmutableCollectionsMarshal.AsImmutableArray<object>([User, PracticeArea, PracticeAreaCustomFieldDefinition, CustomFormTemplate, IntakeFormCustomFieldValues, CustomFormInstance, Contact, ContactCategory, ContactCustomFieldDefinition, ContactCustomFieldValue, Matter, MatterField, MatterCustomFieldValue, MatterParticipatingContacts, MatterParticipatingUsers, MatterNotes, TaskEntries, CalendarEntry, CalendarEntryCategory, Communication, CommunicationAttachment, TimeActivity, ExpenseActivity, FeeActivity, Check, Export, Invoice, GlCategory, LedgerConfig, MatterLedger, DocumentFile, DocumentFolder, DocumentComment, OriginatingSource, ExternalDms]);
    }

    public ImmutableArray<object> Endpoints { get; }
    /// <summary>
    /// Returns null when no endpoint implements the query interface for TJson, so callers must
    /// check the result. The two methods below behave the same way.
    /// </summary>
    public IQueryEndpoint<TJson> TryGetQueryEndpoint<TJson>() => Endpoints.OfType<IQueryEndpoint<TJson>>().FirstOrDefault();
    public IListEndpoint<TJson> TryGetListEndpoint<TJson>() => Endpoints.OfType<IListEndpoint<TJson>>().FirstOrDefault();
    public IGetAllEndpoint<TJson> TryGetAllEndpoint<TJson>() => Endpoints.OfType<IGetAllEndpoint<TJson>>().FirstOrDefault();

    public UserEndpoint User { get; }
    public PracticeAreaEndpoint PracticeArea { get; }
    public PracticeAreaCustomFieldDefinitionEndpoint PracticeAreaCustomFieldDefinition { get; }
    public CustomFormTemplateEndpoint CustomFormTemplate { get; }
    public IntakeFormCustomFieldValueEndpoint IntakeFormCustomFieldValues { get; }
    public CustomFormInstanceEndpoint CustomFormInstance { get; }
    public ContactEndpoint Contact { get; }
    public ContactCategoryEndpoint ContactCategory { get; }
    public ContactCustomFieldDefinitionEndpoint ContactCustomFieldDefinition { get; }
    public ContactCustomFieldValueEndpoint ContactCustomFieldValue { get; }
    public MatterEndpoint Matter { get; }
    public MatterFieldEndpoint MatterField { get; }
    public MatterCustomFieldValueEndpoint MatterCustomFieldValue { get; }
    public MatterParticipatingContactEndpoint MatterParticipatingContacts { get; }
    public MatterParticipatingUserEndpoint MatterParticipatingUsers { get; }
    public MatterNoteEndpoint MatterNotes { get; }
    public TaskEntryEndpoint TaskEntries { get; }
    public CalendarEntryEndpoint CalendarEntry { get; }
    public CalendarEntryCategoryEndpoint CalendarEntryCategory { get; }
    public CommunicationEndpoint Communication { get; }
    public CommunicationAttachmentEndpoint CommunicationAttachment { get; }
    public TimeActivityEndpoint TimeActivity { get; }
    public ExpenseActivityEndpoint ExpenseActivity { get; }
    public FeeActivityEndpoint FeeActivity { get; }
    public CheckEndpoint Check { get; }
    public ExportEndpoint Export { get; }
    public InvoiceEndpoint Invoice { get; }
    public GlCategoryEndpoint GlCategory { get; }
    public LedgerConfigEndpoint LedgerConfig { get; }
    public MatterLedgerEndpoint MatterLedger { get; }
    public DocumentFileEndpoint DocumentFile { get; }
    public DocumentFolderEndpoint DocumentFolder { get; }
    public DocumentCommentEndpoint DocumentComment { get; }
    public OriginatingSourceEndpoint OriginatingSource { get; }
    public ExternalDmsEndpoint ExternalDms { get; }
    /// <summary>
    /// RelativeUri is joined after the host name and a slash; a leading slash on it is dropped, so
    /// "api/expenses" and "/api/expenses" give the same address.
    /// </summary>
    public string AbsoluteUri(string RelativeUri) => Endpoint.ProtocolSeparator + Shard.HostName + "/" + RelativeUri.TrimStart('/');

    /// <summary>
    /// Sends a bodiless GET using the default serializers, numeric enums out and named enums in.
    /// </summary>
    public Task<TResponse> GetUriAsync<TResponse>(string Uri, CancellationToken Token = default)
        => GetJsonAsync<TResponse>(HttpMethod.Get, Uri, Token: Token);

    /// <summary>
    /// Request bodies write enums as numbers, while responses are read with enums as names, unless
    /// the caller passes other serializers. Without RequestJson the request has no content.
    /// </summary>
    public async Task<TResponse> GetJsonAsync<TResponse>(HttpMethod Method, string Uri, object RequestJson = null, ConfiguredJsonSerializer RequestSerializer = null, ConfiguredJsonSerializer ResponseSerializer = null, CancellationToken Token = default)
    {
        RequestSerializer ??= ConfiguredJsonSerializers.NumericEnums;
        ResponseSerializer ??= ConfiguredJsonSerializers.NamedEnums;
        var Request = HttpRequestMessageBuilders.Default.HttpMethod(Method).Uri(Uri).AcceptJson();
        if (RequestJson != null) Request = Request.JsonContent(RequestJson, RequestSerializer);
        // The response body is read and deserialized whatever its status code, so any status
        // handling comes from the sender held in DefaultClient.
        var Response = await DefaultClient.SendAsync(Request, Token);
        var ResponseString = await Response.Content.ReadAsStringAsync(Token);
        return ResponseSerializer.Deserialize<TResponse>(ResponseString);
    }

    /// <summary>
    /// Returns null when either argument is null or when the current-user probe fails. Token is not
    /// passed on to the probe.
    /// </summary>
    public static async Task<ApiClient> FromSessionTokenAsync(Shard Shard, string SessionToken, CancellationToken Token = default)
    {
        ApiClient ret = null;
        if (Shard != null && SessionToken != null)
        {
            var CookieContainer = new CookieContainer();
            // The session token is sent as a secure cookie on a fixed domain. The handler carries
            // this container, so every request made through this HttpClient includes the cookie.
            CookieContainer.Add(new Cookie { Domain = Domains.BistroConnect, Secure = true, Name = Cookies.SessionToken, Value = SessionToken });
            ret = await TryCreateApiClientAsync(HttpClientFactory.Create(new SocketsHttpHandler { CookieContainer = CookieContainer }), Shard);
        }
        return ret;
    }

    /// <summary>
    /// Returns null for a null shard, a blank user name or password, a failed probe, or any
    /// exception during the login post, because those exceptions are swallowed.
    /// </summary>
    public static async Task<ApiClient> AuthenticateAsync(string UserName, string Password, Shard Shard, CancellationToken Token = default)
    {
        ApiClient ret = null;
        if (Shard != null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            var Client = HttpClientFactory.Create((SocketsHttpHandler)null);
            // The login address joins the host directly to the legacy path, with no added slash,
            // unlike AbsoluteUri.
            var Request = HttpRequestMessageBuilders.Default.HttpPost().Uri(Endpoint.ProtocolSeparator + Shard.HostName + ApiClient.Paths.LegacyRelativeAuthenticate).FormContent([
                (FormFields.UserName, UserName),
                (FormFields.Password, Password)
            ]);

            try
            {
                // The login response is not inspected. Success is judged only by whether
                // TryCreateApiClientAsync can then fetch the current user over the same
                // HttpClient.
                var Response = await Client.SendAsync(Request, Token);
                ret = await TryCreateApiClientAsync(Client, Shard);
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
            }
        }
        return ret;
    }

    /// <summary>
    /// Probes with a plain sender first, so bad credentials fail at once instead of going through
    /// retries. If the probe succeeds, the HttpClient is wrapped a second time with retries, and
    /// that wrapper backs the client that is returned.
    /// </summary>
    static async Task<ApiClient> TryCreateApiClientAsync(HttpClient HttpClient, Shard Shard)
    {
        ApiClient ret = null;
        bool Success = false;
        try
        {
            var RawClient = new ApiClient(HttpRequestMessageSenders.SendUsingHttpClient(HttpClient), Shard);
            var CurrentUser = await RawClient.User.GetCurrentUserAsync();
            // A null current user counts as failure, just as an exception does, and both lead to a
            // null result.
            if (CurrentUser != null) Success = true;
        }
        catch (Exception Ex)
        {
            Ex.Ignore();
        }

        if (Success)
        {
            // The retry wrappers go around the same HttpClient, so the session state from the
            // probe carries over to the returned client.
            var Client = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient).RetryOnHttpStatusErrors().RetryOnException();
            ret = new ApiClient(Client, Shard);
        }

        return ret;
    }

    /// <summary>
    /// Document, note and ledger records get an empty trailing parameter (fi, ni or li), so only
    /// the matter id chooses the page. Null or any other input returns "/", which is not an
    /// absolute address. For example, a matter with id 42 yields the host's packet_view.seam?mi=42.
    /// </summary>
    public string GetViewUrl(object Input)
        => Input switch
        {
            MatterJson m => AbsoluteUri($"/matter/packet_view.seam?mi={m.MatterId}"),
            DocumentFileJson d => AbsoluteUri($"/matter/packet_view.seam?mi={d.MatterId}&fi="),
            MatterNoteJson mn => AbsoluteUri($"/matter/packet_view.seam?mi={mn.MatterId}&ni="),
            MatterLedgerActivityListJson mla => AbsoluteUri($"/matter/packet_view.seam?mi={mla.MatterId}&li="),
            _ => "/"
        };
}

/// <summary>
/// Base class for endpoints that read custom field definitions from screen payloads.
/// </summary>
public class AbstractCustomFieldValueEndpoint : Endpoint
{
    /// <summary>
    /// Returns definitions keyed by Cid. Entries whose Value formats to blank are dropped first,
    /// and when two remaining entries share a Cid, the later one in payload order wins. For
    /// example, if Cid "x" appears with values "1" and then "2", the result maps "x" to the entry
    /// holding "2".
    /// </summary>
    protected async Task<ImmutableDictionary<string, CustomFieldDefinitionJson>> ListAsync(string Uri, CancellationToken Token)
    {
        var ret = new List<CustomFieldDefinitionJson>();
        // The fetch sits outside the try block, so network and parse failures from GetUriAsync
        // reach the caller. Only the screen deserialization below is swallowed.
        var Response = await ApiClient.GetUriAsync<JsonDocument>(Uri, Token);
        try
        {
            // The payload may be an array of screens, whose control lists are merged, or a single
            // screen object. Any other root kind leaves the list empty.
            if (Response?.RootElement is JsonElement Element && Element.ValueKind == JsonValueKind.Array)
            {
                var Screens = ConfiguredJsonSerializers.NamedEnums.Deserialize<ImmutableArray<CustomScreenJson>?>(Response);
                ret.AddRange(Screens.EmptyIfNull().SelectMany(x => x.CustomControlList.EmptyIfNull()));
            }
            else if (Response?.RootElement is JsonElement Element1 && Element1.ValueKind == JsonValueKind.Object)
            {
                var Screens = ConfiguredJsonSerializers.NamedEnums.Deserialize<CustomScreenJson>(Response);
                ret.AddRange((Screens?.CustomControlList).EmptyIfNull());
            }
        }
        catch (Exception Ex)
        {
            // If deserializing fails, whatever entries were already added are kept and still
            // grouped.
            Ex.Ignore();
        }
        // The interpolation turns a null Value into an empty string, so nulls are filtered out as
        // blanks.
        return ret.Where(x => $"{x.Value}".IsNotBlank()).GroupBy(x => x.Cid).ToImmutableDictionary(x => x.Key, x => x.Last());
    }
}
