/*
 * Builds authenticated SharePoint REST clients for a shard from a FedAuth/Rtfa cookie pair, and
 * hands out endpoint objects that send requests through them. FromAccessTokenAsync first tests the
 * token with a client that does not retry, by asking for the current user. Only when that returns
 * a non-blank login name does it return a second client whose sender retries temporary HTTP errors
 * and exceptions. Each request built from AuthenticatedBuilder gets the current AccessToken
 * cookies attached when it is sent. A custom retry policy uses the server's own retry-delay header
 * when the response has one.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Sharepoint;

public class ApiClient : DisplayClass
{
    /// <summary>
    /// Returns null when Shard is null, when either cookie is blank, when the test request throws
    /// (every exception is swallowed), or when the login name is missing or blank. The test client
    /// is thrown away, and the returned client is built anew with retries.
    /// </summary>
    public static async Task<ApiClient?> FromAccessTokenAsync(Shard? Shard, ApiClientToken? ApiToken, CancellationToken Token = default)
    {
        ApiClient? ret = null;

        bool Success = false;

        if (Shard is not null)
        {
            ApiClientToken? ValidToken = ApiClientTokens.CreateIfValid(ApiToken);
            if (ValidToken is not null)
            {
                // See if the tokens work.
                try
                {
                    if (FromSessionToken_Fast(Shard, ValidToken) is { } Client)
                    {
                        if ((await Client.Users.GetCurrentUserAsync(Token))?.LoginName is { } CurrentUserId && CurrentUserId.IsNotBlank())
                            Success = true;
                    }
                }
                catch (Exception e)
                {
                    e.Ignore();
                }



                if (Success) ret = FromSessionToken_Reliable(Shard, ValidToken);
            }
        }

        return ret;
    }

    private static ApiClient FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
    {
        // There are no retry wrappers here, so a rejected token or a thrown exception comes back
        // on the first attempt.
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender =
            HttpRequestMessageSenders.SendUsingHttpClient(CreateHttpClient(Shard, ApiToken));

        return FromSessionToken(Shard, ApiToken, Sender);
    }

    private static ApiClient FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken)
    {
        // Retries the status codes in HttpStatusCodes.TemporaryErrors, using the server's delay
        // header when it has one, and also retries on thrown exceptions.
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender =
            HttpRequestMessageSenders.SendUsingHttpClient(CreateHttpClient(Shard, ApiToken))
                .RetryOnHttpStatusErrors_Custom()
                .RetryOnException();

        return FromSessionToken(Shard, ApiToken, Sender);
    }

    /// <summary>
    /// Authentication is not set up on the handler; the cookies are added to each request by
    /// ActionAuthorizationAsync.
    /// </summary>
    private static HttpClient CreateHttpClient(Shard Shard, ApiClientToken ApiToken)
    {
        CookieContainer Cookies = new();

        return HttpClientFactory.Create(new SocketsHttpHandler() { CookieContainer = Cookies });
    }

    private static ApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender) =>
        new(Shard, ApiToken, Sender);

    public Shard Shard { get; }

    public ApiClientToken AccessToken { get; private set; }

    public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> JsonSender { get; }

    public Endpoints.ListEndpoint Lists { get; }

    public Endpoints.ListContentTypeEndpoint ListContentTypes(string ListId) =>
        new() { ApiClient = this, ListId = ListId };

    public Endpoints.ListFieldDefinitionEndpoint ListFieldDefinitions(string ListId) =>
        new() { ApiClient = this, ListId = ListId };

    public Endpoints.UserEndpoint Users { get; }

    /// <summary>
    /// Returns null instead of an endpoint when either ListId or Id is blank.
    /// </summary>
    public Endpoints.VersionEndpoint? Versions(string ListId, string Id) =>
        ListId.IsNotBlank() && Id.IsNotBlank()
            ? new() { ApiClient = this, ListId = ListId, Id = Id, }
            : null;

    public Endpoints.PostTokenEndpoint PostTokens { get; }

    /// <summary>
    /// Select lists every field. Expand lists, once each, the first segment of every field whose
    /// path has more than one segment. For fields Title, Author/Title and Author/Email, if
    /// SplitPath splits each of the last two into two parts, Select is all three joined by commas
    /// and Expand is Author.
    /// </summary>
    public Endpoints.ListItemEndpoint ListItems(string Path, IEnumerable<string> Fields)
    {
        string SelectQuery = Fields.ToList().JoinComma();
        string ExpandQuery =
            (from x in Fields.Select(x => new { Key = x, PathParts = x.SplitPath(StringSplitOptions.RemoveEmptyEntries) })
             where x.PathParts.Length > 1
             select x.PathParts.First())
            .Distinct()
            .JoinComma();

        return new()
        {
            ApiClient = this,
            Path = Path,
            Select = SelectQuery,
            Expand = ExpandQuery
        };
    }

    /// <summary>
    /// Builds Select and Expand the same way as ListItems.
    /// </summary>
    public Endpoints.StreamItemEndpoint StreamItems(string ListId, string FolderPath, IEnumerable<string> Fields)
    {
        string SelectQuery = Fields.ToList().JoinComma();
        string ExpandQuery =
            (from x in Fields.Select(x => new { Key = x, PathParts = x.SplitPath(StringSplitOptions.RemoveEmptyEntries) })
             where x.PathParts.Length > 1
             select x.PathParts.First())
            .Distinct()
            .JoinComma();

        return new()
        {
            ApiClient = this,
            ListId = ListId,
            FolderPath = FolderPath,
            Select = SelectQuery,
            Expand = ExpandQuery
        };
    }

    protected ImmutableArray<object> Endpoints { get; }

    protected static Func<string, T> FuncEndpoint<T>(Func<string, T> Input) => Input;

    protected ApiClient(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        this.Shard = Shard;
        AccessToken = ApiToken;

        /* This way of creating a configured builder turned out to be problematic when the AccessToken change in the
         * closure binding, because in the old way of doing it the HttpClient is literally created before modifying the
         * Access token. Using this way of doing it will still have it created before the request is executed, however,
         * this now gives a convenient hook to change the mechanism for which the actual authentication is being
         * executed. */

        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        // Both properties hold the same sender, which retries or not depending on which factory
        // built the client.
        DocumentSender = Sender;
        JsonSender = Sender;

        Lists = new() { ApiClient = this };
        Users = new() { ApiClient = this };
        PostTokens = new() { ApiClient = this };

        // This must run after Lists, Users and PostTokens are assigned, or the array would hold
        // nulls.
        Endpoints = CreateEndpointsArray();
    }



    /// <summary>
    /// Subclasses can add endpoints here, including string-keyed factories made with FuncEndpoint,
    /// which the ParentId overload of TryGetEndpoint looks up.
    /// </summary>
    protected virtual ImmutableArray<object> CreateEndpointsArray() => [Users, Lists, PostTokens];

    /// <summary>
    /// Runs for each request built from AuthenticatedBuilder and attaches FedAuth and Rtfa as
    /// cookies, read from AccessToken at that moment.
    /// </summary>
    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token) =>
        Input.AddCookie(AccessToken.ToCookieDictionary());

    /// <summary>
    /// Returns the first element of Endpoints that is an Endpoint&lt;TJson&gt;, or null if there is
    /// none.
    /// </summary>
    public Endpoint<TJson>? TryGetEndpoint<TJson>()
        where TJson : DisplayRecord =>
        Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// A blank ParentId gives null. Otherwise the first Func&lt;string, Endpoint&lt;TJson&gt;&gt;
    /// in Endpoints is called with ParentId. The base array holds no such Func, so the result is
    /// null unless an override adds one.
    /// </summary>
    public Endpoint<TJson>? TryGetEndpoint<TJson>(string ParentId)
        where TJson : DisplayRecord
    {
        Endpoint<TJson>? ret = null;

        if (ParentId.IsNotBlank()) ret = Endpoints.OfType<Func<string, Endpoint<TJson>>>().FirstOrDefault()?.Invoke(ParentId);

        return ret;
    }
}



internal static class HttpRequestMessageSenderExtensions_Custom
{
    public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnHttpStatusErrors_Custom<TInput>(this IHttpRequestMessageSender<TInput, HttpResponseMessage> This) =>
       This.RetryOnHttpStatusCodes_Custom(new RetryOnHttpStatusCodeArgs<TInput>() { StatusCodes = HttpStatusCodes.TemporaryErrors.ToArray().ToFrozenSet() });

    /// <summary>
    /// When Args is null, default arguments are used. In both cases a record copy with Child set to
    /// This is passed on, so the caller's Args is left unchanged.
    /// </summary>
    public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnHttpStatusCodes_Custom<TInput>(this IHttpRequestMessageSender<TInput, HttpResponseMessage> This, RetryOnHttpStatusCodeArgs<TInput>? Args) =>
        new RetryOnHttpStatusCodes_Custom<TInput>(Args: (Args ?? new()) with { Child = This });
}

// https://learn.microsoft.com/en-us/sharepoint/dev/general-development/how-to-avoid-getting-throttled-or-blocked-in-sharepoint-online
internal partial class RetryOnHttpStatusCodes_Custom<TInput> : RetryOnHttpStatusCode<TInput>
{
    public RetryOnHttpStatusCodes_Custom(RetryOnHttpStatusCodeArgs<TInput> Args)
        : base(Args)
    {
        // See GetDelay(...)
    }

    /// <summary>
    /// If header_name_retryaction equals header_value_retryaction and header_name_delay parses as a
    /// number, the retry waits that many seconds plus 5, counted from Now. A delay of 30 gives Now
    /// plus 35 seconds. Otherwise the base class picks the delay.
    /// </summary>
    protected override void GetDelay(HttpResponseMessage Input, HttpStatusCode StatusCode, DateTimeOffset Now, Dictionary<HttpStatusCode, int> State, out DateTimeOffset? Delay)
    {
        Delay = null;

        // Try to extract a delay offset from the response headers, if it exists
        if (Input.Headers.TryGetValue(header_name_retryaction) == header_value_retryaction &&
            Input.Headers.TryGetValue(header_name_delay).Parse().AsLong().TryGetValue() is { } offset)
        {
            Delay = Now.AddSeconds(offset + 5);
        }
        else base.GetDelay(Input, StatusCode, Now, State, out Delay);


    }
}
