/*
 * Wraps access to a DocuWare server. The async factories turn an authorization code, refresh
 * token, raw access token or token object into an ApiClient, and they check the token by fetching
 * the current user before returning a working instance. Each instance holds the shard, three HTTP
 * senders and two request builders, and the endpoint objects reach them through their ApiClient
 * property. Authenticated requests get their token from the refresh service at send time. Helper
 * methods build absolute web links to administration and document pages.
 */
using System.Collections.Immutable;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.DocuWare;

public class ApiClient : DisplayClass
{
    public AuthenticationEndpoint Authentication { get; }
    public Shard Shard { get; }
    public ApiClientApplication Application { get; }

    /// <summary>
    /// Read through the refresh service on each access instead of being stored on the client.
    /// </summary>
    public ApiClientToken AccessToken => TokenRefreshService.CurrentValue;

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender { get; }
    /// <summary>
    /// Attaches the token to each request via ActionAuthorizationAsync, while
    /// UnauthenticatedBuilder sends requests without it.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    /// <summary>
    ///     The cabinet endpoint
    /// </summary>
    public CabinetEndpoint Cabinet { get; }

    /// <summary>
    ///     The document endpoint
    /// </summary>
    public DocumentFileEndpoint DocumentFile { get; }

    /// <summary>
    ///     The group endpoint
    /// </summary>
    public GroupEndpoint Group { get; }

    /// <summary>
    ///     The role endpoint
    /// </summary>
    public RoleEndpoint Role { get; }

    /// <summary>
    ///     The user endpoint
    /// </summary>
    public UserEndpoint User { get; }

    /// <summary>
    /// Built fresh on each call and bound to the given user id; it is not in Endpoints, so
    /// GetEndpoint never returns it.
    /// </summary>
    public UserRoleEndpoint UserRole(string UserId)
    {
        return new UserRoleEndpoint { ApiClient = this, UserId = UserId };
    }

    public UserGroupEndpoint UserGroup(string UserId)
    {
        return new UserGroupEndpoint { ApiClient = this, UserId = UserId };
    }

    public DialogEndpoint Dialog(string CabinetId)
    {
        return new DialogEndpoint { ApiClient = this, CabinetId = CabinetId };
    }

    /// <summary>
    /// Holds only the five fixed endpoints, in construction order, for lookup by GetEndpoint.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    private ApiClient(
        AuthenticationEndpoint Authentication,
        ApiClientToken AccessToken,
        ApiClientApplication Application,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender,
        bool KeepAlive,
        bool AutoRefreshToken)
    {
        this.Authentication = Authentication;
        Shard = Authentication.Shard;
        this.Application = Application;
        this.DefaultSender = DefaultSender;
        this.QuickSender = QuickSender;
        this.BlobSender = BlobSender;
        // The delegate is only stored here and reads TokenRefreshService when a request is sent,
        // which is why that property can be assigned later in this constructor.
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;
        Cabinet = new CabinetEndpoint { ApiClient = this };
        DocumentFile = new DocumentFileEndpoint { ApiClient = this };
        Group = new GroupEndpoint { ApiClient = this };
        Role = new RoleEndpoint { ApiClient = this };
        User = new UserEndpoint { ApiClient = this };
        // AsImmutableArray wraps the collection-expression array without copying it.
        Endpoints = ImmutableCollectionsMarshal.AsImmutableArray<object>([
            Cabinet,
            DocumentFile,
            Group,
            Role,
            User
        ]);
        // Created after the endpoints because it receives this client; StartIf gets
        // AutoRefreshToken, which the probe instance in FromApiClientTokenAsync passes as false.
        TokenRefreshService = new(this, AccessToken);
        TokenRefreshService.StartIf(AutoRefreshToken);
        if (KeepAlive)
        {
            // Left null when KeepAlive is false, as it is for the probe instance.
            KeepAliveService = new(this);
        }
    }

    ApiClientKeepAliveService KeepAliveService { get; }

    async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        // Fetched per request and disposed once applied, so each send uses the token the refresh
        // service holds at that moment.
        using var AccessToken = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
        await AccessToken.Value.ApplyToAsync(Input, Token).DefaultAwait();
    }

    ApiClientTokenRefreshService TokenRefreshService { get; }

    public Endpoint<TJson>? GetEndpoint<TJson>()
    {
        // Returns the first of Cabinet, DocumentFile, Group, Role and User that is an
        // Endpoint<TJson>, or null if none is.
        return Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
    }

    public static async Task<ApiClient?> FromAuthResponseAsync(
        AuthenticationEndpoint Auth,
        AuthResponseJson Value,
        ApiClientApplication Application,
        CancellationToken Token = new CancellationToken()
    )
    {
        // Converts the raw auth response into a token object, and the token check happens in
        // FromApiClientTokenAsync.
        var ApiToken = ApiClientTokens.Create(Value);
        return await FromApiClientTokenAsync(Auth, ApiToken, Application, Token).DefaultAwait();
    }

    /// <summary>
    ///     Authorize client based on the ids as they are provided by the <paramref name="Code" />.
    /// </summary>
    public static async Task<ApiClient?> FromCodeAsync(
        AuthenticationEndpoint Auth,
        ApiClientApplication Application,
        string Code,
        CancellationToken Token = new CancellationToken()
    )
    {
        ApiClient? Ret = null;
        try
        {
            var Response = await Auth.AuthorizeCodeAsync(Application, Code, Token).DefaultAwait();
            Ret = await FromAuthResponseAsync(Auth, Response, Application, Token).DefaultAwait();
        }
        catch (Exception E)
        {
            // The error is passed to Ignore and then rethrown, so a failed code exchange reaches
            // the caller instead of yielding null as in the refresh-token and access-token
            // factories.
            E.Ignore();
            throw;
        }

        return Ret;
    }

    /// <summary>
    ///     Authorize client based on the ids as they are provided by the <paramref name="RefreshToken" />.
    /// </summary>
    public static async Task<ApiClient?> FromRefreshTokenAsync(
        AuthenticationEndpoint Auth,
        ApiClientApplication Application,
        string RefreshToken,
        CancellationToken Token = new CancellationToken()
    )
    {
        ApiClient? Ret = null;
        try
        {
            var Response = await Auth.AuthorizeRefreshTokenAsync(Application, RefreshToken, Token).DefaultAwait();
            Ret = await FromAuthResponseAsync(Auth, Response, Application, Token).DefaultAwait();
        }
        catch (Exception E)
        {
            // Any failure, including a rejected refresh token, yields null.
            E.Ignore();
        }

        return Ret;
    }

    /// <summary>
    ///     Authorize client based on the ids as they are provided by the <paramref name="AccessToken" />.
    /// </summary>
    public static async Task<ApiClient?> FromAccessTokenAsync(
        AuthenticationEndpoint Auth,
        ApiClientApplication Application,
        string AccessToken,
        CancellationToken Token = new CancellationToken()
    )
    {
        ApiClient? Ret = null;
        try
        {
            // Wraps the bare token with Expires_At set to the maximum date, so the response itself
            // carries no nearer expiry.
            var Response = new AuthResponseJson
            {
                Expires_At = DateTimeOffset.MaxValue,
                Access_Token = AccessToken
            };
            Ret = await FromAuthResponseAsync(Auth, Response, Application, Token).DefaultAwait();
        }
        catch (Exception E)
        {
            E.Ignore();
        }

        return Ret;
    }

    /// <summary>
    ///     Constructs based on the ids as they are provided by the <paramref name="ApiToken" />.
    /// </summary>
    public static async Task<ApiClient?> FromApiClientTokenAsync(
        AuthenticationEndpoint Shard,
        ApiClientToken ApiToken,
        ApiClientApplication Application,
        CancellationToken Token = new CancellationToken()
    )
    {
        ApiClient? Ret = null;
        var Success = false;
        // QuickSender sends without retries, while DocumentSender uses the client from
        // BlobHttpClientFactory with status and exception retries; the probe and the final
        // instance share both senders.
        var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient();
        var BlobClient = BlobHttpClientFactory.Create();
        var DocumentSender = HttpRequestMessageSenders.SendUsingHttpClient(BlobClient).RetryOnHttpStatusErrors().RetryOnException();
        try
        {
            // The probe uses QuickSender as its default sender so a bad token is not retried, and
            // it runs without keep-alive or auto-refresh.
            var NewInstance = FromApiClientToken(Shard, ApiToken, Application, QuickSender, QuickSender, DocumentSender, false, false);
            if (NewInstance is not null)
            {
                var User = (await NewInstance.User.GetCurrentUserAsync(Token).DefaultAwait())?.Id;
                // Success needs a non-null, non-blank user id; an exception or an empty answer
                // leaves it false, and the method returns null.
                if (User is not null && User.IsNotBlank())
                {
                    Success = true;
                }
            }
        }
        catch (Exception E)
        {
            E.Ignore();
        }

        if (Success)
        {
            // The returned client gets a retrying default sender and turns on keep-alive and token
            // auto-refresh.
            var Sender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
            Ret = FromApiClientToken(Shard, ApiToken, Application, Sender, QuickSender, DocumentSender, true, true);
        }

        return Ret;
    }

    /// <summary>
    ///     Constructs based on the given cloud shard and access token.
    /// </summary>
    public static ApiClient? FromApiClientToken(
        AuthenticationEndpoint Shard,
        ApiClientToken ApiToken,
        ApiClientApplication Application,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender,
        bool KeepAlive,
        bool AutoRefreshToken
    )
    {
        ApiClient? Ret = null;
        // A null Shard or ApiToken gives null instead of throwing.
        if (Shard is not null && ApiToken is not null)
        {
            Ret = new(Shard, ApiToken, Application, DefaultSender, QuickSender, DocumentSender, KeepAlive, AutoRefreshToken);
        }

        return Ret;
    }

    protected string IntegrationUri(IEnumerable<(
        string Name,
        string? Value)>? Query)
    {
        // Every document link goes through the ESignature platform path on the shard's web host,
        // and the route query value chooses the page.
        return Shard.WebHost.AbsoluteUri("/DocuWare/Platform/ESignature", Query);
    }
    /// <summary>
    /// What a web page link gives when it cannot be built: blank, so no link shows.
    /// </summary>
    const string UiUriUnavailable = "";

    /// <summary>
    /// A fixed admin page on the shard's web host that needs no ids.
    /// </summary>
    public string GetUserManagementUri()
    {
        return Shard.WebHost.AbsoluteUri($"/Admin/UserManagement");
    }

    public string GetCabinetManagementUri()
    {
        return Shard.WebHost.AbsoluteUri($"/Admin/CabinetSettings");
    }

    public string GetDocumentViewUri(DocumentFileJson? Input)
    {
        // A null Input passes two nulls, which ends in UiUriUnavailable.
        return GetDocumentViewUri(Input?.FileCabinetId, Input?.Id);
    }
    public string GetDocumentViewUri(string? CabinetId, long? DocumentId)
    {
        // Example: CabinetId "abc" and DocumentId 42 give the platform URI with
        // route=/Document/Viewer/Docked, fc=abc and did=42; a blank cabinet id or a null document
        // id returns UiUriUnavailable.
        var Ret = UiUriUnavailable;
        if (CabinetId.IsNotBlank() && DocumentId.HasValue)
        {
            Ret = IntegrationUri(
            [
                ("route", "/Document/Viewer/Docked"),
                ("fc", CabinetId),
                ("did", $"{DocumentId}")
            ]);
        }
        return Ret;
    }

    public string GetVersionListUri(DocumentFileJson? Input)
    {
        return GetVersionListUri(Input?.FileCabinetId, Input?.Id);
    }
    public string GetVersionListUri(string? CabinetId, long? DocumentId)
    {
        // Follows the same rule and query as GetDocumentViewUri, but the route opens the version
        // list page.
        var Ret = UiUriUnavailable;
        if (CabinetId.IsNotBlank() && DocumentId.HasValue)
        {
            Ret = IntegrationUri(
            [
                ("route", "/Document/VersionList/Docked"),
                ("fc", CabinetId),
                ("did", $"{DocumentId}")
            ]);
        }

        return Ret;
    }

}
