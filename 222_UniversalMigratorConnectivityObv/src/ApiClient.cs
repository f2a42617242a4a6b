namespace UniversalMigrator.Connectivity.Obvano;

using UniversalMigrator.Connectivity;

/// <summary>
/// API client for Obvano's API.
/// </summary>
public class ApiClient : DisplayClass
{
    /// <summary>
    /// The shard the request will be made to.
    /// </summary>
    public Shard Shard { get; }

    /// <summary>
    /// The token used to authenticate requests.
    /// </summary>
    public ApiClientToken AccessToken { get; }

    /// <summary>
    /// The HTTP sender to use unless a specific one is provided.
    /// </summary>
    /// <remarks>
    /// This is needed because the default for this argument opens one new connection for every request,
    /// so the only time this should not be used is when that's not a problem, such as immediately when logging in
    /// with a temporary <see cref="ApiClient"/> isntance.
    /// </remarks>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    /// <summary>
    /// The HTTP sender to use if a slower, more robust method is not needed.
    /// </summary>
    /// <remarks>
    /// Opens a new connection for every request, so the only time this should be used is
    /// when that's not a problem, such as immediately when logging in
    /// with a temporary <see cref="ApiClient"/> isntance.
    /// </remarks>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }

    /// <summary>
    /// An HTTP message builder that handles authentication, and uses JSON by default.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    /// <summary>
    /// An HTTP message builder that does not handle authentication, and uses JSON by default.
    /// </summary>
    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    public ActivityReportEndpoint ActivityReports { get; }

    public StatementReportEndpoint StatementReports { get; }

    public ActivityCodeEndpoint ActivityCodes { get; }

    public ActivityTypeEndpoint ActivityTypes { get; }

    public ContactSummaryEndpoint ContactSummaries { get; }

    public ContactCategoryEndpoint ContactCategories { get; }

    public PracticeAreaEndpoint PracticeAreas { get; }

    public StatementEndpoint Statements { get; }

    public UnbilledActivityEndpoint UnbilledActivities { get; }

    public UserEndpoint Users { get; }

    public UserRoleEndpoint UserRoles { get; }

    /// <summary>
    /// Builds a new endpoint on every call. It is not added to Endpoints, so GetEndpoint never
    /// returns it.
    /// </summary>
    public ContactEndpoint Contacts(string Id)
    {
        return new()
        {
            ApiClient = this,
            Id = Id,
        };
    }

    public MatterEndpoint Matters(string ContactId)
    {
        return new()
        {
            ApiClient = this,
            ContactId = ContactId,
        };
    }

    public ContactBillingAddressEndpoint ContactBillingAddresses(string ContactId)
    {
        return new()
        {
            ApiClient = this,
            ContactId = ContactId,
        };
    }

    public ContactEmailAddressEndpoint ContactEmailAddresses(string ContactId)
    {
        return new()
        {
            ApiClient = this,
            ContactId = ContactId,
        };
    }

    public ContactPhoneNumberEndpoint ContactPhoneNumbers(string ContactId)
    {
        return new()
        {
            ApiClient = this,
            ContactId = ContactId,
        };
    }

    /// <summary>
    /// Holds only the endpoints that need no contact ID, and GetEndpoint searches only this list.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    private ApiClientKeepAliveService KeepAliveService { get; }

    /// <param name="Shard">
    /// The shard the request will be made to.
    /// </param>
    /// <param name="AccessToken">
    /// The token used to authenticate requests.
    /// </param>
    /// <param name="DefaultSender"></param>
    /// <param name="QuickSender"></param>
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

        // The token is applied by a callback when each request is built, not stored in the
        // builder.
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

        ActivityReports = new() { ApiClient = this };
        StatementReports = new() { ApiClient = this };
        ActivityCodes = new() { ApiClient = this };
        ActivityTypes = new() { ApiClient = this };
        ContactSummaries = new() { ApiClient = this };
        ContactCategories = new() { ApiClient = this };
        PracticeAreas = new() { ApiClient = this };
        Statements = new() { ApiClient = this };
        UnbilledActivities = new() { ApiClient = this };
        Users = new() { ApiClient = this };
        UserRoles = new() { ApiClient = this };

        // GetEndpoint returns the first match, so this order decides which endpoint wins if two
        // share the same TJson.
        Endpoints =
        [
            ActivityReports,
            StatementReports,
            ActivityCodes,
            ActivityTypes,
            ContactSummaries,
            ContactCategories,
            PracticeAreas,
            Statements,
            UnbilledActivities,
            Users,
            UserRoles,
        ];

        // Created last because its keep-alive call goes through Users, which must already be
        // assigned.
        KeepAliveService = new(this);
    }

    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        await AccessToken.ApplyToAsync(Input, Token);
    }

    /// <summary>
    /// Gets the endpoint with the given type.
    /// </summary>
    /// <typeparam name="TJson"></typeparam>
    /// <returns></returns>
    public Endpoint<TJson>? GetEndpoint<TJson>()
    {
        // Returns null when no listed endpoint has this TJson.
        return Endpoints
            .OfType<Endpoint<TJson>>()
            .FirstOrDefault();
    }

    /// <summary>
    /// Attemps to create a new <see cref="ApiClient"/> with the given auth token.
    /// <para>
    /// Will return <see langword="null" /> if the token is not valid or an error occurs.
    /// </para>
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="AuthToken"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static async Task<ApiClient?> FromAuthTokenAsync(
        Shard Shard,
        string AuthToken,
        CancellationToken Token = default)
    {
        ApiClient? Result = null;

        // A blank token returns null without sending any request.
        if (AuthToken.IsNotBlank())
        {
            var ApiToken = new AuthApiClientToken
            {
                AuthToken = AuthToken,
            };

            Result = await FromApiClientTokenAsync(Shard, ApiToken, Token);
        }

        return Result;
    }

    /// <summary>
    /// Attemps to create a new <see cref="ApiClient"/> with the given auth token.
    /// <para>
    /// Will return <see langword="null" /> if the token is not valid or an error occurs.
    /// </para>
    /// </summary>
    /// <param name="Shard"></param>
    /// <param name="ApiToken">
    /// The authentication object returned when successfully logging in.
    /// </param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static async Task<ApiClient?> FromApiClientTokenAsync(
        Shard Shard,
        ApiClientToken ApiToken,
        CancellationToken Token = default)
    {
        ApiClient? ret = null;
        var Success = false;

        // The login check uses a plain sender with no retries, so a rejected token fails at once
        // instead of being retried.
        var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient();
        try
        {
            // This client exists only to test the token and uses the quick sender for both roles.
            var Test = FromSessionToken(QuickSender, QuickSender, Shard, ApiToken);

            if (Test is not null)
            {
                // The token counts as valid only if the current user comes back with a non-blank
                // ID. A null user or blank ID means failure.
                var ResultId = (await Test.Users.GetCurrentUserAsync(Token))?.Id;

                if (ResultId is not null && ResultId.IsNotBlank())
                {
                    Success = true;
                }
            }
        }
        catch (Exception Caught)
        {
            // Any error during the check, such as network, HTTP or JSON errors, leaves Success
            // false, so the caller gets null instead of an exception.
            Caught.Ignore();
        }

        if (Success)
        {
            // Retries temporary HTTP errors and exceptions, except 400, because resending the same
            // request would get the same 400.
            var DefaultSender = HttpRequestMessageSenders.SendUsingHttpClient()
                .RetryOnHttpStatusCodes(
                    HttpStatusCodes.TemporaryErrors
                        .Except(
                        [
                            HttpStatusCode.BadRequest
                        ]))
                .RetryOnException();

            // The returned client retries through DefaultSender but still keeps the quick sender
            // for callers that want it.
            ret = FromSessionToken(DefaultSender, QuickSender, Shard, ApiToken);
        }

        return ret;
    }

    /// <summary>
    /// Creates an <see cref="ApiClient"/> from the given session token.
    /// </summary>
    /// <param name="DefaultSender"></param>
    /// <param name="QuickSender"></param>
    /// <param name="Shard"></param>
    /// <param name="ApiToken"></param>
    /// <returns></returns>
    public static ApiClient? FromSessionToken(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        Shard Shard,
        ApiClientToken ApiToken)
    {
        ApiClient? ret = null;

        // A null shard or token returns null instead of throwing.
        if (Shard is not null && ApiToken is not null)
        {
            ret = new(
                Shard: Shard,
                AccessToken: ApiToken,
                DefaultSender: DefaultSender,
                QuickSender: QuickSender);
        }

        return ret;
    }
}
