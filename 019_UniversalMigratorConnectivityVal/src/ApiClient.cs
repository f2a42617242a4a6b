/*
 * Wraps a remote API behind one client object that holds a shard, a bearer token and two HTTP
 * senders, and hands out endpoint objects that all point back to it. Clients are built through
 * FromSessionTokenAsync. It tries the token first in its normalized form and then as given, each
 * on a throwaway client without retries, and keeps the first one for which the current-user lookup
 * returns a non-blank id. The chosen token then builds the final client, whose default sender
 * retries on HTTP status errors and exceptions while the quick sender does not. Requests built
 * through AuthenticatedBuilder get the bearer header from AccessToken.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using static System.Net.Http.HttpRequestMessageExtensions;
using static System.StringExtensions;

namespace UniversalMigrator.Connectivity.Valravik;

[SuppressMessage("Reliability", "CA1063: Implement IDisposable correctly.")]
public class ApiClient : DisplayClass, IDisposable
{
    /// <summary>
    /// Set by the first Dispose call; later calls find it true and change nothing further.
    /// </summary>
    private bool disposedValue;

    public Shard Shard { get; }

    public ApiClientToken AccessToken { get; }

    /// <summary>
    /// In a client from FromSessionTokenAsync this is the retrying sender; in the throwaway trial
    /// clients it is the same instance as QuickSender.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    /// <summary>
    /// Has no retry wrappers, in both the trial clients and the final client.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }

    /// <summary>
    /// Built once in the constructor; its callback adds the Authorization bearer header to each
    /// outgoing request.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    #region Endpoint Instances

    public ActivityCodeEndpoint ActivityCodes { get; }

    public AppointmentStatusEndpoint AppointmentStatuses { get; }

    public AppointmentTypeEndpoint AppointmentTypes { get; }

    public CaseTypeEndpoint CaseTypes { get; }

    public ConversationEndpoint Conversations { get; }

    public DocumentCategoryEndpoint DocumentCategories { get; }

    public MatterEndpoint Matters { get; }

    public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinitions { get; }

    public MatterSummaryEndpoint MatterSummaries { get; }

    public NameEndpoint Names { get; }

    public NoteTopicEndpoint NoteTopics { get; }

    public PartyRoleEndpoint PartyRoles { get; }

    public PrefixEndpoint Prefixes { get; }

    public ProviderRoleEndpoint ProviderRoles { get; }

    public StaffRoleEndpoint StaffRoles { get; }

    public SuffixEndpoint Suffixes { get; }

    public TaskEntryEndpoint TaskEntries { get; }

    public UserEndpoint Users { get; }

    #endregion

    #region Custom Endpoint Selectors

    /// <summary>
    /// Each call creates a new endpoint bound to this client and the given id. The result is not
    /// cached and is not in Endpoints, so the generic selectors never return it. The same holds for
    /// the selectors below.
    /// </summary>
    public NameNoteEndpoint NameNotes(string NameId) => new()
    {
        ApiClient = this,
        NameId = NameId,
    };

    public NamePhoneAddressEndpoint NamePhoneAddresses(string NameId) => new()
    {
        ApiClient = this,
        NameId = NameId,
    };

    public NamePostalAddressEndpoint NamePostalAddresses(string NameId) => new()
    {
        ApiClient = this,
        NameId = NameId,
    };

    public NameSocialAddressEndpoint NameSocialAddresses(string NameId) => new()
    {
        ApiClient = this,
        NameId = NameId,
    };

    public NameEmailAddressEndpoint NameEmailAddresses(string NameId) => new()
    {
        ApiClient = this,
        NameId = NameId,
    };

    public CalendarEntryGetEndpoint GetCalendarEntries(string OrganizerEmail) => new()
    {
        ApiClient = this,
        OrganizerEmail = OrganizerEmail,
    };

    public EventEntryGetEndpoint GetEventEntries(string OrganizerEmail) => new()
    {
        ApiClient = this,
        OrganizerEmail = OrganizerEmail,
    };

    /// <summary>
    /// The staff ids and date range are stored as given; nothing here checks that Date_From
    /// precedes Date_Till.
    /// </summary>
    public CalendarEntryListEndpoint ListCalendarEntries(ImmutableArray<string> StaffIds, DateTimeOffset Date_From, DateTimeOffset Date_Till) => new()
    {
        ApiClient = this,
        StaffIds = StaffIds,
        Date_From = Date_From,
        Date_Till = Date_Till,
    };

    public TextMessageEndpoint TextMessages(string ConversationId) => new()
    {
        ApiClient = this,
        ConversationId = ConversationId,
    };

    public MatterParticipatingUserEndpoint ListMatterParticipatingUsers(string MatterId) => new()
    {
        ApiClient = this,
        MatterId = MatterId,
    };

    public MatterNoteEndpoint ListMatterNotes(string MatterId) => new()
    {
        ApiClient = this,
        MatterId = MatterId,
    };

    #endregion

    #region Generic Endpoint Selectors

    /// <summary>
    /// Holds the 18 fixed endpoint properties in constructor order; the generic selectors scan it
    /// in that order.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Returns the first endpoint in Endpoints that implements the matching get interface for
    /// TJson, or null when none does. If two endpoints implement it, the earlier one in the array
    /// wins. The list and query selectors work the same way.
    /// </summary>
    public IEndpointGet<TJson>? GetEndpoint<TJson>()
        where TJson : class
        => Endpoints.OfType<IEndpointGet<TJson>>().FirstOrDefault();

    public IEndpointList<TJson>? ListEndpoint<TJson>()
        where TJson : class
        => Endpoints.OfType<IEndpointList<TJson>>().FirstOrDefault();

    public IEndpointQuery<TJson>? QueryEndpoint<TJson>()
        where TJson : class
        => Endpoints.OfType<IEndpointQuery<TJson>>().FirstOrDefault();

    #endregion

    /// <summary>
    /// Private, so callers go through the static factories, which return null instead of calling
    /// this when the shard or token is null.
    /// </summary>
    private ApiClient(
        Shard Shard,
        ApiClientToken AccessToken,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender)
    {
        this.Shard = Shard;
        this.AccessToken = AccessToken;
        this.DefaultSender = DefaultSender;
        this.QuickSender = QuickSender;

        // The callback runs per request and reads AccessToken at that moment.
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);

        ActivityCodes = new() { ApiClient = this };
        AppointmentStatuses = new() { ApiClient = this };
        AppointmentTypes = new() { ApiClient = this };
        CaseTypes = new() { ApiClient = this };
        Conversations = new() { ApiClient = this };
        DocumentCategories = new() { ApiClient = this };
        Matters = new() { ApiClient = this };
        MatterCustomFieldDefinitions = new() { ApiClient = this };
        MatterSummaries = new() { ApiClient = this };
        Names = new() { ApiClient = this };
        NoteTopics = new() { ApiClient = this };
        PartyRoles = new() { ApiClient = this };
        Prefixes = new() { ApiClient = this };
        ProviderRoles = new() { ApiClient = this };
        StaffRoles = new() { ApiClient = this };
        Suffixes = new() { ApiClient = this };
        TaskEntries = new() { ApiClient = this };
        Users = new() { ApiClient = this };

        // Must come after the property assignments above, or the array would hold nulls.
        // AsImmutableArray wraps the new array without copying it, and no other reference to that
        // array is kept.
        Endpoints = ImmutableCollectionsMarshal.AsImmutableArray(new object[]
        {
            ActivityCodes,
            AppointmentStatuses,
            AppointmentTypes,
            CaseTypes,
            Conversations,
            DocumentCategories,
            Matters,
            MatterCustomFieldDefinitions,
            MatterSummaries,
            Names,
            NoteTopics,
            PartyRoles,
            Prefixes,
            ProviderRoles,
            StaffRoles,
            Suffixes,
            TaskEntries,
            Users,
        });
    }

    /// <summary>
    /// Sets the request's bearer header from AccessToken.Authorization.
    /// </summary>
    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        Input.AddAuthorizationBearer(AccessToken.Authorization);
    }

    /// <summary>
    /// A blank or null string gives a null token from FromBearer, so no candidates are tried and
    /// the result is null.
    /// </summary>
    public static Task<ApiClient> FromSessionTokenAsync(Shard Shard, string ApiToken, CancellationToken Token = default)
    {
        var token = ApiClientTokens.FromBearer(ApiToken);
        return FromSessionTokenAsync(Shard, token, Token);
    }

    public static async Task<ApiClient> FromSessionTokenAsync(Shard Shard, ApiClientToken? ApiToken, CancellationToken Token = default)
    {
        // Retrieve the token for the API Client:
        ApiClientToken? goodToken = null;
        // Order matters: the normalized token from AsSafeToken is tried before the raw one, and
        // the loop stops at the first that works. For "Authorization:abc" the candidates are "abc"
        // and then "Authorization:abc". A null token leaves the list empty.
        var testTokens = new List<ApiClientToken>();
        if (ApiToken != null)
        {
            testTokens.Add(ApiToken.AsSafeToken());
            testTokens.Add(ApiToken);
        }

        foreach (var testToken in testTokens)
        {
            try
            {
                // The trial client uses the quick sender for both roles, so a rejected candidate
                // is not retried. It is disposed at the end of each iteration.
                using var apiClient = FromSessionToken_Fast(Shard, testToken);
                if (apiClient != null)
                {
                    var currentUser = await apiClient.Users.GetCurrentUserAsync(Token).DefaultAwait();
                    var currentUserId = currentUser?.Id;
                    // A response without a non-blank user id counts as a failed candidate, just
                    // like an exception.
                    if (currentUserId != null && currentUserId.IsNotBlank())
                    {
                        goodToken = testToken;
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure of one candidate is swallowed so the next one can be tried.
                exception.Ignore();
            }
        }

        // goodToken is still null when no candidate passed, and FromSessionToken then yields null.
        return FromSessionToken_Reliable(Shard, goodToken);
    }

    private static ApiClient? FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
    {
        var quickSender = CreateQuickSender();
        return FromSessionToken(Shard, ApiToken, quickSender, quickSender);
    }

    protected static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> CreateQuickSender()
    {
        var result = HttpRequestMessageSenders.SendUsingHttpClient();
        return result;
    }

    protected static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> CreateReliableSender()
    {
        // Adds retries on status errors and on exceptions; the quick sender is the same base
        // without these wrappers.
        var result = HttpRequestMessageSenders.SendUsingHttpClient()
            .RetryOnHttpStatusErrors()
            .RetryOnException();

        return result;
    }

    private static ApiClient? FromSessionToken_Reliable(Shard Shard, ApiClientToken? ApiToken)
    {
        var reliableSender = CreateReliableSender();
        var quickSender = CreateQuickSender();
        return FromSessionToken(Shard, ApiToken, reliableSender, quickSender);
    }

    private static ApiClient? FromSessionToken(
        Shard Shard,
        ApiClientToken? ApiToken,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender)
    {
        ApiClient? result = null;
        // Returns null instead of throwing when either the shard or the token is null.
        if (Shard != null && ApiToken != null)
        {
            result = new ApiClient(Shard, ApiToken, DefaultSender, QuickSender);
        }

        return result;
    }

    #region IDisposable Support

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            disposedValue = true;
        }
    }

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
