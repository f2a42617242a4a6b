using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// A client for accessing the Dordelio API.
/// </summary>
public partial class ApiClient : DisplayClass
{
    /// <summary>
    /// The base host for API endpoints.
    /// </summary>
    public Shard Shard { get; }

    /// <summary>
    /// The access token in use.
    /// </summary>
    public ApiClientToken AccessToken { get; private set; }

    /// <summary>
    /// A <see cref="IHttpRequestMessageBuilder"/> that applies authentication to requests.
    /// </summary>
    public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    /// <summary>
    /// A <see cref="IHttpRequestMessageBuilder"/> that does not apply authentication to requests.
    /// </summary>
    public IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    /// <summary>
    /// A <see cref="IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage}"/> that handles Documents.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }

    /// <summary>
    /// A <see cref="IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage}"/> that handles JSON.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> JsonSender { get; }

    #region Root Endpoints

    /// <summary>
    /// All the <see cref="CalendarEntryCategory"/> endpoints.
    /// </summary>
    public CalendarEntryCategoryEndpoint CalendarEntryCategories { get; }

    /// <summary>
    /// All the <see cref="CalendarEntry"/> endpoints.
    /// </summary>
    public CalendarEntryEndpoint CalendarEntries { get; }

    /// <summary>
    /// All the <see cref="CalendarEntryParticipant"/> endpoints.
    /// </summary>
    /// <param name="CalendarEntryId"></param>
    /// <returns></returns>
    public CalendarEntryParticipantEndpoint CalendarEntryParticipants(string CalendarEntryId) => new() { ApiClient = this, CalendarEntryId = CalendarEntryId };

    /// <summary>
    /// All the <see cref="Contact"/> endpoints.
    /// </summary>
    public ContactEndpoint Contacts { get; }

    /// <summary>
    /// All the <see cref="ContactPostalAddress"/> endpoints.
    /// </summary>
    /// <param name="ContactId"></param>
    /// <returns></returns>
    public ContactPostalAddressEndpoint ContactPostalAddresses(string ContactId) => new() { ApiClient = this, ContactId = ContactId };

    /// <summary>
    /// All the <see cref="ContactEmailAddress"/> endpoints.
    /// </summary>
    /// <param name="ContactId"></param>
    /// <returns></returns>
    public ContactEmailEndpoint ContactEmailAddresses(string ContactId) => new() { ApiClient = this, ContactId = ContactId };

    /// <summary>
    /// All the <see cref="ContactWebAddress"/> endpoints.
    /// </summary>
    /// <param name="ContactId"></param>
    /// <returns></returns>
    public ContactWebAddressEndpoint ContactWebAddresses(string ContactId) => new() { ApiClient = this, ContactId = ContactId };

    /// <summary>
    /// All the <see cref="ContactPhoneNumber"/> endpoints.
    /// </summary>
    /// <param name="ContactId"></param>
    /// <returns></returns>
    public ContactPhoneNumberEndpoint ContactPhoneNumbers(string ContactId) => new() { ApiClient = this, ContactId = ContactId };

    /// <summary>
    /// All the <see cref="ContactRelatedContact"/> endpoints.
    /// </summary>
    /// <param name="ContactId"></param>
    /// <returns></returns>
    public ContactRelatedContactEndpoint ContactRelatedContacts(string ContactId) => new() { ApiClient = this, ContactId = ContactId };

    /// <summary>
    /// All the <see cref="TagConnection"/> endpoints for a <see cref="Contact"/>.
    /// </summary>
    /// <param name="ContactId"></param>
    /// <returns></returns>
    public TagConnectionEndpoint ContactTags(string ContactId) => new() { ApiClient = this, ContactId = ContactId };

    /// <summary>
    /// All the <see cref="CustomFieldDefinition"/> endpoints.
    /// </summary>
    public CustomFieldDefinitionEndpoint CustomFieldDefinitions { get; }

    /// <summary>
    /// All the <see cref="CustomFieldValue"/> endpoints.
    /// </summary>
    /// <param name="ParentId"></param>
    /// <param name="ParentType"></param>
    /// <returns></returns>
    public CustomFieldValueEndpoint CustomFieldValues(string ParentId, string ParentType) => new() { ApiClient = this, ParentId = ParentId, ParentType = ParentType };

    /// <summary>
    /// All the <see cref="ExpenseCategory"/> endpoints.
    /// </summary>
    public ExpenseCategoryEndpoint ExpenseCategories { get; }

    /// <summary>
    /// All the <see cref="ExpenseActivity"/> endpoints.
    /// </summary>
    /// <param name="MatterId"></param>
    /// <returns></returns>
    public ExpenseActivityEndpoint ExpenseActivities(string MatterId) => new() { ApiClient = this, MatterId = MatterId };

    /// <summary>
    /// All the <see cref="Matter"/> endpoints.
    /// </summary>
    public MatterEndpoint Matters { get; }

    /// <summary>
    /// All the <see cref="MatterParticipatingContact"/> endpoints.
    /// </summary>
    public MatterParticipatingContactEndpoint MatterParticipatingContacts { get; }

    /// <summary>
    /// All the <see cref="MatterParticipatingUser"/> endpoints.
    /// </summary>
    /// <param name="MatterId"></param>
    /// <returns></returns>
    public MatterParticipatingUserEndpoint MatterParticipatingUsers(string MatterId) => new() { ApiClient = this, MatterId = MatterId };

    /// <summary>
    /// All the <see cref="MatterStage"/> endpoints.
    /// </summary>
    public MatterStageEndpoint MatterStages { get; }

    /// <summary>
    /// All the <see cref="Note"/> endpoints.
    /// </summary>
    /// <param name="ParentId"></param>
    /// <param name="ParentType"></param>
    /// <returns></returns>
    public NoteEndpoint Notes(string ParentId, string ParentType) => new() { ApiClient = this, ParentId = ParentId, ParentType = ParentType };

    /// <summary>
    /// All the <see cref="NoteComment"/> endpoints.
    /// </summary>
    /// <param name="NoteId"></param>
    /// <returns></returns>
    public NoteCommentEndpoint NoteComments(string NoteId) => new() { ApiClient = this, NoteId = NoteId };

    /// <summary>
    /// All the <see cref="PracticeArea"/> endpoints.
    /// </summary>
    public PracticeAreaEndpoint PracticeAreas { get; }

    /// <summary>
    /// All the <see cref="ReferralSource"/> endpoints.
    /// </summary>
    public ReferralSourceEndpoint ReferralSources { get; }

    /// <summary>
    /// All the <see cref="Resource"/> endpoints.
    /// </summary>
    /// <param name="MatterId"></param>
    /// <returns></returns>
    public ResourceEndpoint Resources(string MatterId) => new() { ApiClient = this, MatterId = MatterId };

    /// <summary>
    /// All the <see cref="TaskEntry"/> endpoints.
    /// </summary>
    /// <param name="ParentId"></param>
    /// <param name="ParentType"></param>
    /// <returns></returns>
    public TaskEntryEndpoint TaskEntries(string ParentId, string ParentType) => new() { ApiClient = this, ParentId = ParentId, ParentType = ParentType };

    /// <summary>
    /// All the <see cref="TaskAssignee"/> endpoints.
    /// </summary>
    /// <param name="TaskEntryId"></param>
    /// <returns></returns>
    public TaskAssigneeEndpoint TaskAssignees(string TaskEntryId) => new() { ApiClient = this, TaskEntryId = TaskEntryId };

    /// <summary>
    /// All the <see cref="Tag"/> endpoints.
    /// </summary>
    public TagEndpoint Tags { get; }

    /// <summary>
    /// All the <see cref="User"/> endpoints.
    /// </summary>
    public UserEndpoint Users { get; }

    /// <summary>
    /// All the <see cref="UserRole"/> endpoints.
    /// </summary>
    public UserRoleEndpoint UserRoles { get; }

    /// <summary>
    /// All the <see cref="CustomFieldPreset"/> endpoints.
    /// </summary>
    /// <param name="CustomFieldDefinitionId"></param>
    /// <returns></returns>
    public CustomFieldPresetEndpoint CustomFieldPresets(string CustomFieldDefinitionId) => new() { ApiClient = this, CustomFieldDefinitionId = CustomFieldDefinitionId };

    /// <summary>
    /// All the <see cref="CaseContactConnection"/> endpoints.
    /// </summary>
    /// <param name="MatterId"></param>
    /// <returns></returns>
    public CaseContactConnectionEndpoint CaseContactConnections(string MatterId) => new() { ApiClient = this, MatterId = MatterId };
    #endregion Root Endpoints

    /// <summary>
    /// All the valid endpoints for this application.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Converts a one-parameter func to an exactly-typed func.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="Input"></param>
    /// <returns></returns>
    protected static Func<string, T> FuncEndpoint<T>(Func<string, T> Input) => Input;

    /// <summary>
    /// Converts a two-parameter func to an exactly-typed func.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="Input"></param>
    /// <returns></returns>
    protected static Func<string, string, T> FuncEndpoint<T>(Func<string, string, T> Input) => Input;

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="ApiToken"></param>
    /// <param name="Sender"></param>
    protected ApiClient(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        #region Set Properties
        // The shard and token are set before the builders because the authenticated builder reads
        // AccessToken on every request, not once here.
        this.Shard = Shard;
        this.AccessToken = ApiToken;
        // The authorization callback reads AccessToken when each request is built, so replacing
        // AccessToken later changes the bearer sent without rebuilding this builder.
        this.AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(this.ActionAuthorizationAsync);
        this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;
        // Both senders share one instance, so any retry behaviour wrapped around Sender applies
        // equally to document and JSON traffic.
        this.DocumentSender = Sender;
        this.JsonSender = Sender;
        #endregion Set Properties

        #region Root Endpoints
        // Root endpoints are built before Endpoints is filled; the collection captures these
        // instances, so assigning them later would leave it holding nulls.
        CalendarEntryCategories = new() { ApiClient = this };
        CalendarEntries = new() { ApiClient = this };
        Contacts = new() { ApiClient = this };
        CustomFieldDefinitions = new() { ApiClient = this };
        ExpenseCategories = new() { ApiClient = this };
        Matters = new() { ApiClient = this };
        MatterParticipatingContacts = new() { ApiClient = this };
        MatterStages = new() { ApiClient = this };
        PracticeAreas = new() { ApiClient = this };
        ReferralSources = new() { ApiClient = this };
        Tags = new() { ApiClient = this };
        Users = new() { ApiClient = this };
        UserRoles = new() { ApiClient = this };
        #endregion Root Endpoints

        // TryGetEndpoint matches by exact runtime type and takes the first hit, so two entries
        // producing the same Endpoint type would make the later one unreachable; the order matters
        // only in that case.
        this.Endpoints = [
            /*NOTE: keep as alphabetical as possible*/
            CalendarEntryCategories,
            CalendarEntries,
            Contacts,
            CustomFieldDefinitions,
            ExpenseCategories,
            Matters,
            MatterParticipatingContacts,
            MatterStages,
            PracticeAreas,
            ReferralSources,
            Tags,
            Users,
            UserRoles,
            /*NOTE: keep as alphabetical as possible*/
            FuncEndpoint(CalendarEntryParticipants),
            FuncEndpoint(ContactPostalAddresses),
            FuncEndpoint(ContactEmailAddresses),
            FuncEndpoint(ContactWebAddresses),
            FuncEndpoint(ContactPhoneNumbers),
            FuncEndpoint(ContactRelatedContacts),
            FuncEndpoint(ExpenseActivities),
            FuncEndpoint(MatterParticipatingUsers),
            FuncEndpoint(Resources),
            FuncEndpoint(TaskAssignees),
            /*NOTE: keep as alphabetical as possible*/
            FuncEndpoint(CustomFieldValues),
            FuncEndpoint(CustomFieldPresets),
            FuncEndpoint(TaskEntries),
            FuncEndpoint(Notes),
        ];
    }

    /// <summary>
    /// Handles authorizing a request on a <see cref="HttpRequestMessage"/>.
    /// </summary>
    /// <param name="Input"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token) => Input.AddAuthorizationBearer(AccessToken.AccessToken);

    /// <summary>
    /// Tries to get a <see cref="Endpoint{TJson}"/> for the type <typeparamref name="TJson"/>.
    /// </summary>
    /// <typeparam name="TJson"></typeparam>
    /// <returns></returns>
    public Endpoint<TJson> TryGetEndpoint<TJson>() where TJson : DisplayRecord => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// Tries to get a <see cref="Endpoint{TJson}"/> for the type <typeparamref name="TJson"/> and specified parent.
    /// </summary>
    /// <typeparam name="TJson"></typeparam>
    /// <returns></returns>
    public Endpoint<TJson> TryGetEndpoint<TJson>(string ParentId, string ParentType) where TJson : DisplayRecord {
        // Returns null when either parent value is blank or when no two-parameter factory yields
        // an Endpoint of the requested type.
        Endpoint<TJson> ret = default;
        if (ParentId.IsNotBlank() && ParentType.IsNotBlank()) {
            // Only the factories wrapped by FuncEndpoint as Func<string, string, ...> match here;
            // a method group with a derived return type would not match Endpoint<TJson> unless the
            // wrapper fixed the type.
            ret = Endpoints.OfType<Func<string, string, Endpoint<TJson>>>().FirstOrDefault()?.Invoke(ParentId, ParentType);
        }
        return ret;
    }

    /// <summary>
    /// Tries to get a <see cref="Endpoint{TJson}"/> for the type <typeparamref name="TJson"/> and specified parent.
    /// </summary>
    /// <typeparam name="TJson"></typeparam>
    /// <returns></returns>
    public Endpoint<TJson> TryGetEndpoint<TJson>(string ParentId) where TJson : DisplayRecord {
        // Returns null when ParentId is blank or no one-parameter factory produces the requested
        // endpoint type.
        Endpoint<TJson> ret = default;
        if (ParentId.IsNotBlank()) {
            // Each call builds a fresh endpoint bound to ParentId; nothing is cached between
            // calls.
            ret = Endpoints.OfType<Func<string, Endpoint<TJson>>>().FirstOrDefault()?.Invoke(ParentId);
        }
        return ret;
    }

    /// <summary>
    /// An URI for the application, by its fragment.
    /// </summary>
    /// <param name="Fragment"></param>
    /// <returns></returns>
    internal string ShardUri(string Fragment) => $"https://{this.Shard.ApiHostName}{Fragment}";

    /// <summary>
    /// Create a new <see cref="ApiClient"/> from a valid <see cref="ApiClientToken"/>.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="ApiToken"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static async Task<ApiClient> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
    {
        // Returns null rather than throwing when the token fails validation or any exception
        // occurs during the check.
        ApiClient ret = default;
        bool Success = false;
        try
        {
            // Validation uses a sender without retries so a bad token fails after one request
            // instead of being retried.
            ApiClient Temp = FromSessionToken_Fast(Shard, ApiToken);
            // A token counts as valid only if the current-user call returns a user with a
            // non-blank user name.
            if (Temp is not null && await Temp.Users.GetCurrentUserAsync(Token).DefaultAwait() is UserJson Check)
            {
                if (Check.UserName.IsNotBlank())
                {
                    Success = true;
                }
            }
        }
        catch (Exception Eek)
        {
            // Any failure, including cancellation through Token, is swallowed and reported as a
            // null client.
            Eek.Ignore();
        }

        if (Success)
        {
            // The validated client is discarded and a second one with retrying senders is
            // returned; the two share the token but no HTTP sender.
            ret = FromSessionToken_Reliable(Shard, ApiToken);
        }
        return ret;
    }

    /// <summary>
    /// Initialize a new ApiClient with pre-constructed components, that is intended to be used to quickly validate the credentials.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="ApiToken"></param>
    /// <returns></returns>
    private static ApiClient FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
    {
        var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
        return FromSessionToken(Shard, ApiToken, Sender);
    }

    /// <summary>
    /// Initialize a new ApiClient with pre-constructed components, that is intended for when we actually need it.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="ApiToken"></param>
    /// <returns></returns>
    private static ApiClient FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken)
    {
        // Status-code retries wrap the plain sender first, and exception retries wrap that, so
        // exceptions thrown by the status-retry layer are retried too.
        var Sender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
        return FromSessionToken(Shard, ApiToken, Sender);
    }

    /// <summary>
    /// Initialize a new ApiClient with pre-constructed components.
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="ApiToken"></param>
    /// <param name="Sender"></param>
    /// <returns></returns>
    private static ApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        ApiClient ret = default;
        // A null or default shard or token yields null instead of a half-built client.
        if (Shard is not default(Shard) and not null && ApiToken is not default(ApiClientToken) and not null)
        {
            ret = new ApiClient(Shard, ApiToken, Sender);
        }
        return ret;
    }
}
