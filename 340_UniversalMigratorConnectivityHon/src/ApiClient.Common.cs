/*
 * Wraps the remote API for one shard and one access token. The static factories either log in with
 * email and password, or check an existing token with a current-user call, and then build an
 * instance whose sender retries on HTTP status errors and exceptions. Each instance holds a fixed
 * set of endpoint objects that point back at it. It also offers factory methods that build list
 * endpoints with parameters on demand. AuthenticatedBuilder adds the token to requests, and
 * GetViewUrl maps loaded records to web page links.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Honeybook;

public class ApiClient
    : DisplayClass
{
    #region Defaults

    public Shard Shard { get; }
    public ApiClientToken AccessToken { get; }

    /// <summary>
    /// The sender given at construction. FromAccessTokenAsync passes one that retries, while
    /// FromAccessToken uses whatever sender the caller supplies.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    /// <summary>
    /// The default builder with ActionAuthorizationAsync registered as its authorization step,
    /// which adds the stored token's headers to the message.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    #endregion

    #region Endpoints

    public CompanyItemEndpoint CompanyItem { get; }
    public ContactListEndpoint ContactList { get; }
    public EventItemEndpoint EventItem { get; }
    public MatterListEndpoint MatterList { get; }
    public TagListEndpoint TagList { get; }
    public TaskListEndpoint TaskList { get; }
    public UserItemEndpoint UserItem { get; }

    /// <summary>
    /// Holds the seven fixed endpoints in the constructor's order for the TryGet lookups. Endpoints
    /// made by the List factory methods are not in it, so those lookups never return them.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    #endregion

    #region Construction

    /// <summary>
    /// Instances come only from the static factories. Endpoints is filled last, so it holds the
    /// endpoint objects assigned just above it rather than nulls.
    /// </summary>
    private ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        this.Shard = Shard;
        this.AccessToken = AccessToken;
        this.DefaultSender = Sender;

        this.AuthenticatedBuilder = HttpRequestMessageBuilders
                .Default
                .ActionAuthorization(ActionAuthorizationAsync);
        this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

        this.CompanyItem = new CompanyItemEndpoint { ApiClient = this };
        this.ContactList = new ContactListEndpoint { ApiClient = this };
        this.EventItem = new EventItemEndpoint { ApiClient = this };
        this.MatterList = new MatterListEndpoint { ApiClient = this };
        this.TagList = new TagListEndpoint { ApiClient = this };
        this.TaskList = new TaskListEndpoint { ApiClient = this };
        this.UserItem = new UserItemEndpoint { ApiClient = this };

        this.Endpoints = [this.CompanyItem, this.ContactList, this.EventItem, this.MatterList, this.TagList,
            this.TaskList, this.UserItem
        ];
    }

    #endregion

    #region Calendar-Possible

    /// <summary>
    /// <https://developers.honeybook.com/reference/gets-the-calendar-events-of-a-user>.
    /// </summary>
    public CalendarListEndpoint ListCalendarEntry(string User_Id, DateTimeOffset From, DateTimeOffset Till)
        => new()
        {
            ApiClient = this,
            User_Id = User_Id,
            From = From,
            Till = Till
        };

    #endregion

    #region TimeEntry-Possible

    /// <summary>
    /// <https://developers.honeybook.com/reference/gets-a-list-of-time-entries-for-a-company>.
    /// </summary>
    public TimeEntryListEndpoint ListTimeEntry(string Company_Id) => new() { ApiClient = this, Company_Id = Company_Id };

    #endregion

    #region ContactNote

    /// <summary>
    ///     <https://developers.honeybook.com/reference/gets-the-notes-associated-with-a-contact>
    /// </summary>
    public ContactNoteListEndpoint ListContactNote(string Contact_Id)
        => new() { ApiClient = this, Contact_Id = Contact_Id };

    #endregion

    #region MatterNote

    /// <summary>
    ///     <https://developers.honeybook.com/reference/gets-the-notes-associated-with-a-project>
    /// </summary>
    public MatterNoteListEndpoint ListMatterNote(string Matter_Id) => new() { ApiClient = this, Matter_Id = Matter_Id };

    #endregion

    #region Misc

    /// <summary>
    /// Returns the first entry of Endpoints, in constructor order, that is a GetItemEndpoint for
    /// TJson, or null when none matches.
    /// </summary>
    public GetItemEndpoint<TJson>? TryGetItemEndpoint<TJson>()
        => this.Endpoints.OfType<GetItemEndpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// Same lookup for list endpoints, with the same first-match order and null when nothing
    /// matches.
    /// </summary>
    public GetListEndpoint<TJson>? TryGetListEndpoint<TJson>()
        => this.Endpoints.OfType<GetListEndpoint<TJson>>().FirstOrDefault();

    #endregion

    #region Authentication

    private async Task ActionAuthorizationAsync(HttpRequestMessage Message, CancellationToken Token)
        => await AccessToken.ApplyToAsync(Message, Token);

    /// <summary>
    ///     <https://developers.honeybook.com/reference/authenticates-a-user>
    /// </summary>
    public static async Task<AuthorizationResponseJson?> AuthenticateAsync(IHttpRequestMessageBuilder Builder,
        CancellationToken Token = default)
    {
        // Stays null when sending, reading or deserialising throws, because every exception is
        // passed to Ignore and swallowed. The status code is not checked, so the body of any
        // response is deserialised.
        AuthorizationResponseJson? ret = null;
        try
        {
            // Creates a new client for each call and disposes it when the method returns.
            using var Client = HttpClientFactory.Create();
            var Response = await Client.SendAsync(Builder, Token);
            var ResponseJson = await Response.Content.ReadAsStringAsync(Token);
            ret = CustomJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(ResponseJson);
        }
        catch (Exception Ex)
        {
            Ex.Ignore();
        }

        return ret;
    }

    public static async Task<AuthorizationResponseJson?> AuthenticateAsync(Shard? Shard, string? UserName,
        string? Password, CancellationToken Token = default)
    {
        AuthorizationResponseJson? ret = null;

        // A null shard or a blank name or password skips the request entirely and returns null
        // without contacting the server.
        if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            // The host comes from the shard, so each shard logs in against its own API host.
            var AuthUri = $"https://{Shard.ApiHostName}/api/v2/user/get_authorization_token";
            var Body = new Dictionary<string, string>
            {
                { "email", UserName },
                { "password", Password }
            };
            // Credentials go as a JSON body. The request carries the default fingerprint header
            // and user agent but no token headers, since none exist yet.
            ret = await AuthenticateAsync(HttpRequestMessageBuilders.Default.HttpPost()
                    .Uri(AuthUri)
                    .JsonContent(Body)
                    .MessageHeaders([(ApiClientTokenNames.Fingerprint, ApiClientTokens.Fingerprint_Default)])
                    .UserAgent(UserAgents.Default),
                Token);
        }

        return ret;
    }

    public static async Task<ApiClient?> FromUserAsync(Shard Shard, string UserName, string Password,
        CancellationToken Token = default)
    {
        // If the login yields no usable token, FromAccessToken inside the next call returns null,
        // the test call is skipped and the result is null.
        var Authorization = (await AuthenticateAsync(Shard, UserName, Password, Token)).ToApiClientToken();
        var Instance = await FromAccessTokenAsync(Shard, Authorization, Token);
        return Instance;
    }

    public static async Task<ApiClient?> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken,
        CancellationToken Token = default)
    {
        ApiClient? ret = null;
        var Success = false;

        // Perform a test call
        try
        {
            // The test call uses a plain sender without retries, so a bad token or an unreachable
            // shard fails once instead of being retried.
            var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
            var TestInstance = FromAccessToken(Sender, Shard, ApiToken);
            if (TestInstance is not null)
            {
                var User = await TestInstance.UserItem.GetCurrentUserAsync(Token);
                // Success requires a current user with a non-blank Id. Any exception during the
                // call counts as failure.
                if (User?.Id is not null && User.Id.IsNotBlank())
                {
                    Success = true;
                }
            }
        }
        catch (Exception Ex)
        {
            Ex.Ignore();
        }

        if (Success)
        {
            // Builds a second instance for the caller that retries on HTTP status errors and
            // exceptions, and discards the test instance.
            var Sender = HttpRequestMessageSenders.SendUsingHttpClient()
                .RetryOnHttpStatusErrors()
                .RetryOnException();
            ret = FromAccessToken(Sender, Shard, ApiToken);
        }

        return ret;
    }

    public static ApiClient? FromAccessToken(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, Shard? Shard,
        ApiClientToken? Token)
    {
        ApiClient? ret = null;
        // A null shard or token gives null instead of throwing.
        if (Shard is not null && Token is not null)
        {
            ret = new ApiClient(Shard, Token, Sender);
        }

        return ret;
    }

    #endregion

    #region ViewLinks

    /// <summary>
    /// A ContactJson with Id 42 gives Shard.WebUri("peldarix/42"), and a ContactNoteJson with
    /// Contact_Id 42 gives Shard.WebUri("peldarix/42/notes"). Any other input, including null,
    /// gives "#".
    /// </summary>
    public string GetViewUrl(object? Input)
    {
        string ret;
        if (Input is ContactJson Contact)
        {
            ret = this.Shard.WebUri("peldarix/" + Contact.Id);
        }
        else if (Input is ContactNoteJson ContactNote)
        {
            ret = this.Shard.WebUri("peldarix/" + ContactNote.Contact_Id + "/notes");
        }
        else
        {
            ret = "#";
        }

        return ret;
    }

    #endregion
}
