/*
 * Wraps a remote REST API for one application and shard. The constructor builds one endpoint
 * object per resource, each pointing back at this client, and a shared request builder that adds a
 * bearer token from the token refresh service as each request is built for sending. Endpoints send
 * through SendResponseAsync: it resolves the URI against the shard's API host, sends through the
 * chosen sender, reads the item-count and Link headers into paging metadata, then deserializes
 * either the data or the error list and optionally throws on errors. Outside subclasses, clients
 * come from the static factories. These turn a code, access token or refresh token into an
 * authorization response and probe the current user and firm with a short-lived client. They build
 * the real client only when both probes return usable values.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Derives from System.DisplayClass so that GetDebuggerDisplayBuilder below can add the signed-in
/// user and firm to the debugger text.
/// </summary>
public class ApiClient : System.DisplayClass
{
    public Application Application { get; }
    public Shard Shard { get; }
    private ApiClientTokenRefreshService TokenRefreshService { get; }
    /// <summary>
    /// Reads the refresh service's current value, so it can differ from the token passed to the
    /// constructor once refreshing has run.
    /// </summary>
    public AuthorizationResponseJson AccessToken => TokenRefreshService.CurrentValue;

    /// <summary>
    /// The shared starting point for endpoint requests. Authorization is an action on the builder,
    /// not a fixed header, so each request gets the token that is current when it is sent.
    /// </summary>
    public IHttpRequestMessageBuilder
        AuthenticatedBuilder { get; }

    /// <summary>
    /// In FromAuthorizationResponseAsync this sender uses an HttpClient with the upload timeout;
    /// the probe client there uses one plain sender for both properties.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    public CalendarEntryEndpoint CalendarEntry { get; }
    public CompanyEndpoint Company { get; }
    public ContactCategoryEndpoint ContactCategory { get; }
    public CustomFieldDefinitionEndpoint CustomFieldDefinition { get; }
    public ExpenseActivityEndpoint ExpenseActivity { get; }
    public FirmEndpoint Firm { get; }
    public InvoiceEndpoint Invoice { get; }
    public LeadEndpoint Lead { get; }
    public MatterEndpoint Matter { get; }
    public MatterContactEndpoint MatterContact { get; }
    public MatterUserEndpoint MatterUser { get; }
    public MatterStageEndpoint MatterStage { get; }
    public NoteEndpoint Note { get; }
    public OfficeEndpoint Office { get; }
    public PersonEndpoint Person { get; }
    public PhoneCommunicationEndpoint PhoneCommunication { get; }
    public PracticeAreaEndpoint PracticeArea { get; }
    public ReferralSourceEndpoint ReferralSource { get; }
    public TaskEntryEndpoint TaskEntry { get; }
    public TimeActivityEndpoint TimeActivity { get; }
    public UserEndpoint User { get; }

    /// <summary>
    /// Parent-scoped endpoints like this one are created anew on each call and are not added to
    /// Endpoints, so TryGetEndpoint cannot return them.
    /// </summary>
    public CompanyNoteEndpoint CompanyNote(long CompanyId) => new()
    {
        ApiClient = this,
        CompanyId = CompanyId,
    };

    public PersonNoteEndpoint PersonNote(long PersonId) => new()
    {
        ApiClient = this,
        PersonId = PersonId,
    };

    public MatterNoteEndpoint MatterNote(long MatterId) => new()
    {
        ApiClient = this,
        MatterId = MatterId,
    };

    public DocumentContentEndpoint DocumentContent { get; }

    /// <summary>
    /// Returns the same endpoint type with CalendarEntryId 0.
    /// </summary>
    public CalendarEntryParticipatingUserEndpoint CalendarEntryParticipatingUser() =>
        CalendarEntryParticipatingUser(0);

    public CalendarEntryParticipatingUserEndpoint CalendarEntryParticipatingUser(long CalendarEntryId) => new()
    {
        ApiClient = this,
        CalendarEntryId = CalendarEntryId,
    };

    /// <summary>
    /// Returns the same endpoint type with TaskEntryId 0.
    /// </summary>
    public TaskEntryAssignedToUserEndpoint TaskEntryAssignedToUser() =>
        TaskEntryAssignedToUser(0);

    public TaskEntryAssignedToUserEndpoint TaskEntryAssignedToUser(long TaskEntryId) => new()
    {
        ApiClient = this,
        TaskEntryId = TaskEntryId,
    };

    public FirmDocumentEndpoint FirmDocument() => new()
    {
        ApiClient = this,
    };

    public MatterDocumentEndpoint MatterDocument(long MatterId) => new()
    {
        ApiClient = this,
        MatterId = MatterId,
    };

    public FolderDocumentEndpoint FolderDocument(long FolderId) => new()
    {
        ApiClient = this,
        FolderId = FolderId,
    };

    public MatterFolderEndpoint MatterFolder(long MatterId) => new()
    {
        ApiClient = this,
        MatterId = MatterId,
    };

    public FolderFolderEndpoint FolderFolder(long FolderId) => new()
    {
        ApiClient = this,
        FolderId = FolderId,
    };

    public DocumentVersionEndpoint DocumentVersion(long DocumentId) => new()
    {
        ApiClient = this,
        DocumentId = DocumentId,
    };

    public CompanyContactEndpoint CompanyContact(long CompanyId) => new()
    {
        ApiClient = this,
        CompanyId = CompanyId,
    };

    public CustomFieldPicklistItemEndpoint CustomFieldPicklistItem(long CustomFieldDefinitionId) => new()
    {
        ApiClient = this,
        CustomFieldDefinitionId = CustomFieldDefinitionId,
    };

    /// <summary>
    /// The list that TryGetEndpoint searches by type. Only endpoints put into it in the constructor
    /// can be found there.
    /// </summary>
    public ImmutableArray<object> Endpoints { get; }
    public UserJson? UserInfo { get; }
    public FirmJson? FirmInfo { get; }
    public ShardHost? FirmHost { get; }

    protected ApiClient(Application Application, Shard Shard, AuthorizationResponseJson AccessToken,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender,
        bool AutoRefreshToken, UserJson? UserInfo, FirmJson? FirmInfo)
    {
        this.Application = Application;
        this.Shard = Shard;
        this.DefaultSender = DefaultSender;
        this.DocumentSender = DocumentSender;

        // ActionAuthorizationAsync reads TokenRefreshService, which is only assigned at the end of
        // the constructor. This works because the action runs when a request is sent, so nothing
        // may be sent before construction finishes.
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default
            .ActionAuthorization(ActionAuthorizationAsync)
            .AcceptJson();

        CalendarEntry = new CalendarEntryEndpoint()
        {
            ApiClient = this,
        };
        
        Company = new CompanyEndpoint()
        {
            ApiClient = this,
        };
        
        ContactCategory = new ContactCategoryEndpoint()
        {
            ApiClient = this,
        };
        
        CustomFieldDefinition = new CustomFieldDefinitionEndpoint()
        {
            ApiClient = this,
        };

        ExpenseActivity = new ExpenseActivityEndpoint()
        {
            ApiClient = this,
        };
        
        Firm = new FirmEndpoint()
        {
            ApiClient = this,
        };
        
        Invoice = new InvoiceEndpoint()
        {
            ApiClient = this,
        };
        
        Lead = new LeadEndpoint()
        {
            ApiClient = this,
        };

        Matter = new MatterEndpoint()
        {
            ApiClient = this,
        };
        
        MatterContact = new MatterContactEndpoint()
        {
            ApiClient = this,
        };
        
        MatterStage = new MatterStageEndpoint()
        {
            ApiClient = this,
        };

        MatterUser = new MatterUserEndpoint()
        {
            ApiClient = this,
        };

        Note = new NoteEndpoint()
        {
            ApiClient = this,
        };

        Office = new OfficeEndpoint()
        {
            ApiClient = this,
        };

        Person = new PersonEndpoint()
        {
            ApiClient = this,
        };
        
        PhoneCommunication = new PhoneCommunicationEndpoint()
        {
            ApiClient = this,
        };
        
        PracticeArea = new PracticeAreaEndpoint()
        {
            ApiClient = this,
        };
        
        ReferralSource = new ReferralSourceEndpoint()
        {
            ApiClient = this,
        };

        TaskEntry = new TaskEntryEndpoint()
        {
            ApiClient = this,
        };
        
        TimeActivity = new TimeActivityEndpoint()
        {
            ApiClient = this,
        };
        
        User = new UserEndpoint()
        {
            ApiClient = this,
        };
        
        DocumentContent = new DocumentContentEndpoint()
        {
            ApiClient = this,
        };
        
        // Order matters: TryGetEndpoint<T> returns the first entry assignable to T, so if two
        // entries share a base type, the earlier one wins.
        Endpoints =
        [
            CalendarEntry,
            Company,
            ContactCategory,
            CustomFieldDefinition,
            DocumentContent,
            ExpenseActivity,
            Firm,
            Invoice,
            Lead,
            Matter,
            MatterStage,
            MatterContact,
            Note,
            Office,
            Person,
            PhoneCommunication,
            PracticeArea,
            ReferralSource,
            TaskEntry,
            TimeActivity,
            User,
        ];
        
        this.UserInfo = UserInfo;
        this.FirmInfo = FirmInfo;
        // GetViewUrl builds every web link from this host. For the probe client the firm URL is
        // the shard's API host.
        FirmHost = ShardHosts.Parse(FirmInfo.Url);
        
        // Created last, so it sees a fully built client. AutoRefreshToken is false for the probe
        // client in FromAuthorizationResponseAsync and true for the client that method returns.
        TokenRefreshService = new(this, AccessToken);
        TokenRefreshService.StartIf(AutoRefreshToken);
    }

    /// <summary>
    /// Builds "email @ firm url". A null part concatenates as an empty string, so a missing user
    /// gives " @ " followed by the URL.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(UserInfo?.Email + " @ " + FirmInfo?.Url);

    /// <summary>
    /// Runs for each request built from AuthenticatedBuilder. The token handle from GetTokenAsync
    /// is disposed right after the header is added. If the token or its Access_Token is null or
    /// blank, no Authorization header is added and the request is sent without one.
    /// </summary>
    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        using (var token= await TokenRefreshService.GetTokenAsync(Token).DefaultAwait())
        {
            var accessToken = token.Value?.Access_Token;
            
            if (accessToken is not null && accessToken.IsNotBlank())
            {
                Input.AddAuthorizationBearer(accessToken);
            }
        }
    }

    /// <summary>
    /// Returns the first entry in Endpoints that is a T, or default when none matches.
    /// </summary>
    public T? TryGetEndpoint<T>() => Endpoints.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Matches only endpoints whose type is or derives from Endpoint&lt;TKey, TData&gt; with
    /// exactly these type arguments.
    /// </summary>
    public Endpoint<TKey, TData>? TryGetEndpoint<TKey, TData>()
        where TData : JsonBase<TKey>
    {
        return TryGetEndpoint<Endpoint<TKey, TData>>();
    }

    /// <summary>
    /// A null ThrowOnException counts as true. Each error becomes a ProtocolViolationException
    /// whose message is the non-blank parts among Description, Pointer and Parameter, one per line.
    /// All of them are thrown together as one ApiException. With false, or with no errors, the
    /// input is returned unchanged, and a null input is returned as null.
    /// </summary>
    private async Task<TJson> ValidateAsync<TJson>(
        TJson Input,
        bool? ThrowOnException) where TJson : ResponseJson
    {
        if (ThrowOnException ?? true)
        {
            List<Exception> exceptions = [];
            
            foreach (var item in Input?.Errors.EmptyIfNull() ?? [])
            {
                var message = new[] { item.Description, item.Pointer, item.Parameter }
                    .WhereIsNotBlank().JoinLine();
                exceptions.Add(new ProtocolViolationException(message));
            }
            
            if (exceptions.Count > 0)
            {
                throw new ApiException(exceptions);
            }
        }

        return Input;
    }

    /// <summary>
    /// Passes straight through to the sender and returns the raw response, without header parsing,
    /// deserialization or error checks.
    /// </summary>
    internal Task<HttpResponseMessage> SendAsync(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Message, CancellationToken Token = default)
    {
        return Sender.SendAsync(Message, Token);
    }

    /// <summary>
    /// Reads the whole body as a string and parses it into a JsonDocument before looking at the
    /// status code, so the success and error branches both deserialize from the same parsed
    /// document.
    /// </summary>
    internal async Task<ResponseJson<TJson>?> SendResponseAsync<TJson>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Message,
        bool? ThrowOnException = default,
        CancellationToken Token = default)
    {
        ResponseJson<TJson>? ret = null;
        
        var ResponseMessage = await Sender.SendAsync(Message, Token).DefaultAwait();
        var content = await ResponseMessage.Content.ReadAsStringAsync(Token).DefaultAwait();
        var document = ConfiguredJsonSerializers.Default.Deserialize<JsonDocument>(content);

        long? itemCount = null;
        
        // Only the first header value is used. A missing or non-numeric value leaves Item_Count
        // null.
        if (ResponseMessage.Headers.TryGetValues(ZenleVikUtil.HttpHeaders.ItemCount, out var itemCounts))
        {
            var itemCountText = itemCounts.FirstOrDefault();

            if (itemCountText is not null && long.TryParse(itemCountText, out var parsedValue))
            {
                itemCount = parsedValue;
            }
        }

        string? nextPage = null;
        
        // For example, the header value "<A>; rel=next, <B>; rel=prev" splits into two links,
        // ["A", "rel=next"] and ["B", "rel=prev"]. Only the first has a rel=next piece, so
        // Next_Page is "A".
        if (ResponseMessage.Headers.TryGetValues(ZenleVikUtil.HttpHeaders.Link, out var headerLinks))
        {
            // Each Link value is cut on ", " into links, and each link on "<", ">" and "; ". The
            // first non-blank URL of a link with a piece that starts with "rel=next" becomes
            // Next_Page. With no such link, Next_Page stays null.
            nextPage = headerLinks
                .SelectMany(x => x.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries), (x, y) => new {x, y = y.Split(new[] { "<", ">", "; " }, StringSplitOptions.RemoveEmptyEntries)})
                .Where(x => x.y.Skip(1).Any(z => z.AsText().StartsWith("rel=next")))
                .Select(x => x.y.FirstOrDefault())
                .ToList()
                .WhereIsNotBlank()
                .FirstOrDefault();
        }

        // Built before the status check, so failed responses carry the same paging metadata as
        // successful ones.
        var meta = new ResponseMetaJson()
        {
            Item_Count = itemCount,
            Next_Page = nextPage,
        };

        // On success the whole body is read as TJson and becomes Data. On failure the body is read
        // as ResponseJson, only its Errors are copied, and Data keeps its default.
        if (ResponseMessage.IsSuccessStatusCode)
        {
            var result = ConfiguredJsonSerializers.Default.Deserialize<TJson>(document);

            ret = new ResponseJson<TJson>()
            {
                Data = result,
                Meta = meta,
            };
        }
        else
        {
            var result = ConfiguredJsonSerializers.Default.Deserialize<ResponseJson>(document);

            ret = new ResponseJson<TJson>()
            {
                Errors = result?.Errors,
                Meta = meta,
            };
        }

        // May throw ApiException here when the failed branch above copied errors and throwing is
        // on.
        ret = await ValidateAsync(ret, ThrowOnException).DefaultAwait();

        return ret;
    }

    /// <summary>
    /// Resolves Fragment against the shard's API host with UriParams as query pairs, turns Content
    /// into an ExpandoObject attached as JSON, and starts from AuthenticatedBuilder so the bearer
    /// token is added when the request is sent.
    /// </summary>
    internal Task<ResponseJson<TJson>?> SendResponseAsync<TJson>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        HttpMethod Method,
        string Fragment,
        IDictionary<string, string?> UriParams,
        object? Content = null,
        bool? ThrowOnException = default,
        CancellationToken Token = default)
    {
        var uri = Shard.ApiHost
            .AbsoluteUri(Fragment, UriParams.Select(x => (x.Key, x.Value)));
        var content = System.Data.CustomContent.GetContent<ExpandoObject>(Content);
            
        var builder = AuthenticatedBuilder.HttpMethod(Method).Uri(uri).JsonContent(content);
                
        return SendResponseAsync<TJson>(Sender, builder, ThrowOnException, Token);
    }

    /// <summary>
    /// Authorization-code grant. If Application is null, or Code or RedirectUri is blank, the
    /// request stays null and is still passed on. A null Application also gives a null shard, so
    /// FromAuthorizationResponseAsync returns null.
    /// </summary>
    public static async Task<ApiClient?> FromCodeAsync(Application Application, string? Code,
        string RedirectUri, CancellationToken Token = default)
    {
        AuthorizationRequest? request = null;
        
        if (Application is not null && Code.IsNotBlank() && RedirectUri.IsNotBlank())
        {
            request = new AuthorizationRequest
            {
                Application_Key = Application.Key,
                Application_Secret = Application.Secret,
                Application_RedirectUri = RedirectUri,
                Grant_Type = ZenleVikUtil.Authorization.GrantType.AuthorizationCode,
                Code = Code,
            };
        }

        var response = await AuthorizationEndpoint.GetAuthorizationResponseAsync(Application, request, Token).DefaultAwait();
        var ret = await FromAuthorizationResponseAsync(Application, Application?.Shard, response, Token).DefaultAwait();

        return ret;
    }

    /// <summary>
    /// Wraps a bare access token with no other response fields. A blank token leaves the response
    /// null, so the result is null and no request is sent.
    /// </summary>
    public static async Task<ApiClient?> FromAccessTokenAsync(Application Application, Shard Shard,
        string AccessToken,
        CancellationToken Token = default)
    {
        AuthorizationResponseJson? response = null;
        
        if (AccessToken.IsNotBlank())
        {
            response = new()
            {
                Access_Token = AccessToken,
            };
        }
        
        var ret = await FromAuthorizationResponseAsync(Application, Shard, response, Token).DefaultAwait();

        return ret;
    }

    /// <summary>
    /// Exchanges the refresh token for a new authorization response, then builds the client from it
    /// the same way as the other factories.
    /// </summary>
    public static async Task<ApiClient?> FromRefreshTokenAsync(Application Application, Shard Shard,
        string RefreshToken, CancellationToken Token = default)
    {
        var response = await AuthorizationEndpoint.GetRefreshTokenResponseAsync(Application, RefreshToken, Token).DefaultAwait();
        var ret = await FromAuthorizationResponseAsync(Application, Shard, response, Token).DefaultAwait();

        return ret;
    }

    /// <summary>
    /// Returns null unless both Shard and the token response are present. A probe client with
    /// placeholder user and firm values, one plain sender and no auto-refresh asks for the current
    /// user and firm. It throws on API errors, and every exception is swallowed. The real client is
    /// built only if the user has an Id and the firm has a Url; otherwise the result is null.
    /// </summary>
    private static async Task<ApiClient?> FromAuthorizationResponseAsync(
        Application Application,
        Shard Shard,
        AuthorizationResponseJson? ApiClientToken,
        CancellationToken Token = default)
    {
        ApiClient? ret = null;

        if (Shard is not null && ApiClientToken is not null)
        {                
            var tempSender = HttpRequestMessageSenders.SendUsingHttpClient();
        
            var tempUser = new UserJson()
            {
                Id = -1,
                First_Name = "Unknown",
                Last_Name = "User",
            };
            
            var tempFirm = new FirmJson()
            {
                Name = "Unknown Firm",
                Url = Shard.ApiHost.AbsoluteUri(),
            };

            // Until the probes below replace them, tempUser and tempFirm stand in for the UserInfo
            // and FirmInfo that the constructor needs.
            var tempContext = new ApiClient(Application, Shard, ApiClientToken, tempSender, tempSender,
                false, tempUser, tempFirm);

            UserJson? Me = null;
            FirmJson? Firm = null;

            try
            {
                Me = await tempContext.User.GetCurrentUserAsync(true, Token).DefaultAwait();
                Firm = await tempContext.Firm.GetCurrentFirmAsync(true, Token).DefaultAwait();
            }
            catch (Exception e)
            {
                e.Ignore();
            }

            // A failed or thrown probe leaves Me or Firm null, and either one null means no client
            // is returned.
            if (Me?.Id is not null)
            {
                if (Firm?.Url is not null)
                {
                    // The returned client's senders both retry on HTTP status errors and on
                    // exceptions. The document sender also uses a new HttpClient whose timeout is
                    // set to the upload timeout.
                    var realDefaultSender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
                    var realDocumentSender = HttpClientFactory.Create().With(x => x.Timeout = System.Threading.Timeouts.HttpUpload).SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
            
                    ret = new ApiClient(Application, Shard, ApiClientToken, realDefaultSender, realDocumentSender, true, Me, Firm);
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Maps a record to its page on the firm's web host. For example, a PersonJson with Id 42 gives
    /// FirmHost resolved with "/contacts/42", and companies share that "/contacts/" path. Unmatched
    /// types, and custom fields with an unmatched parent type, return the relative "/" instead of
    /// an absolute URL.
    /// </summary>
    public string GetViewUrl(object Input)
    {
        string ret;
        
        switch (Input)
        {
            case PersonJson x:
                ret = FirmHost!.AbsoluteUri($"/contacts/{x.Id}");
                break;
            case CompanyJson x:
                ret = FirmHost!.AbsoluteUri($"/contacts/{x.Id}");
                break;
            case LeadJson x:
                ret = FirmHost!.AbsoluteUri($"/leads/{x.Id}");
                break;
            case ContactCategoryJson _:
                ret = FirmHost!.AbsoluteUri("/contacts/categories");
                break;
            case MatterStageJson _:
                ret = FirmHost!.AbsoluteUri("/cases/stages");
                break;
            case CustomFieldDefinitionJson x:
                // Each parent type has its own settings page. Any value not listed falls to "/".
                switch (x.Parent_Type)
                {
                    case CustomFieldDefinitionParentType.Case:
                        ret = FirmHost!.AbsoluteUri("/custom_fields/case");
                        break;
                    case CustomFieldDefinitionParentType.Client:
                        ret = FirmHost!.AbsoluteUri("/custom_fields/contact");
                        break;
                    case CustomFieldDefinitionParentType.Company:
                        ret = FirmHost!.AbsoluteUri("/custom_fields/company");
                        break;
                    case CustomFieldDefinitionParentType.Time_and_Expense:
                        ret = FirmHost!.AbsoluteUri("/custom_fields/activity");
                        break;
                    default:
                        ret = "/";
                        break;
                }
                break;
            case UserJson x:
                ret = FirmHost!.AbsoluteUri($"/users/{x.Id}/edit");
                break;
            case TaskEntryJson x:
                ret = FirmHost!.AbsoluteUri($"/tasks/{x.Id}");
                break;
            case MatterJson x:
                ret = FirmHost!.AbsoluteUri($"/cases/{x.Id}/edit");
                break;
            case TimeActivityJson x:
                // Time entries, expenses and folders link through their case. A null Case
                // interpolates as empty, giving "/cases/#activities".
                ret = FirmHost!.AbsoluteUri($"/cases/{x.Case?.Id}#activities");
                break;
            case ExpenseActivityJson x:
                ret = FirmHost!.AbsoluteUri($"/cases/{x.Case?.Id}#expenses");
                break;
            case InvoiceJson x:
                ret = FirmHost!.AbsoluteUri($"/invoices/{x.Id}");
                break;
            case CalendarEntryJson _:
                ret = FirmHost!.AbsoluteUri("/calendar");
                break;
            case DocumentFileJson x:
                ret = FirmHost!.AbsoluteUri($"/documents/{x.Id}");
                break;
            case DocumentVersionJson x:
                // Uses the version's own Id in the document download path.
                ret = FirmHost!.AbsoluteUri($"/documents/{x.Id}/download");
                break;
            case DocumentFolderJson x:
                // The folder Id goes in the fragment after "documents-" on the case page.
                ret = FirmHost!.AbsoluteUri($"/cases/{x.Case?.Id}#documents-{x.Id}");
                break;
            case OfficeJson _:
                ret = FirmHost!.AbsoluteUri("/offices");
                break;
            case PracticeAreaJson _:
                ret = FirmHost!.AbsoluteUri("/cases/practice_areas");
                break;
            default:
                ret = "/";
                break;
        }
        
        return ret;
    }
}
