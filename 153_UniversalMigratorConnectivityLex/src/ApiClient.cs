/*
 * Central client for one shard. It owns the HTTP senders, an authenticated and an unauthenticated
 * request builder, one instance of each endpoint with a reference back to itself, a token refresh
 * service and an optional keep-alive service. The authenticated builder asks the refresh service
 * for the token on every request. The static factories turn an auth response, refresh token, user
 * credentials or raw access token into an ApiClientToken. FromApiClientTokenAsync then checks that
 * token with a current-user call before building the final client, and the async factories return
 * null instead of throwing when authentication or that check fails.
 */
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public class ApiClient : DisplayClass
{
    public Shard Shard { get; }

    /// <summary>
    /// Reflects the token the refresh service holds now, not the token passed to the constructor.
    /// </summary>
    public ApiClientToken AccessToken => TokenRefreshService.CurrentValue;

    /// <summary>
    /// When built by FromApiClientTokenAsync, this sender retries on temporary status codes and
    /// exceptions, while QuickSender sends once over the same handler.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }

    /// <summary>
    /// Receives the factory's DocumentSender, which runs over a separate blob HTTP client with
    /// retries.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender { get; }

    /// <summary>
    /// Runs ActionAuthorizationAsync on each request, so the token is read at send time rather than
    /// when the builder was made.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    public JobEndpoint Job { get; }

    public ExportMatterEndpoint ExportMatter { get; }

    public ContactEndpoint Contact { get; }

    public ContactTagEndpoint ContactTag { get; }

    public DocumentStatusEndpoint DocumentStatus { get; }

    public DocumentTagEndpoint DocumentTag { get; }

    public DocumentTypeEndpoint DocumentType { get; }

    public GroupEndpoint Group { get; }

    public MatterEndpoint Matter { get; }

    public MatterTagEndpoint MatterTag { get; }

    public MatterTypeEndpoint MatterType { get; }

    public OfficeEndpoint Office { get; }

    public UserEndpoint User { get; }

    public DocumentFileEndpoint DocumentFile { get; }

    public DocumentFileVersionEndpoint DocumentFileVersion { get; }

    public DocumentFolderEndpoint DocumentFolder { get; }

    public DocumentContentEndpoint DocumentContent { get; }

    public DocumentVersionEndpoint DocumentVersion { get; }

    public EmailFileEndpoint EmailFile { get; }

    public EmailFolderEndpoint EmailFolder { get; }

    public NoteFileEndpoint NoteFile { get; }

    public NoteFolderEndpoint NoteFolder { get; }

    public TelemetryEndpoint Telemetry { get; }

    /// <summary>
    /// Holds every endpoint in constructor order, which decides which one GetEndpoint returns when
    /// several match.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }

    private ApiClientKeepAliveService? KeepAliveService { get; }

    private ApiClientTokenRefreshService TokenRefreshService { get; }

    private ApiClient(Shard Shard, ApiClientToken AccessToken,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender,
        bool KeepAlive, bool AutoRefreshToken)
    {
        this.Shard = Shard;
        this.DefaultSender = DefaultSender;
        this.QuickSender = QuickSender;
        this.BlobSender = BlobSender;
        AuthenticatedBuilder = HttpRequestMessageBuilderExtensions.ActionAuthorization(HttpRequestMessageBuilders.Default, ActionAuthorizationAsync);
        UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

        Job = new() { ApiClient = this };
        ExportMatter = new() { ApiClient = this };
        Contact = new() { ApiClient = this };
        ContactTag = new() { ApiClient = this };
        DocumentStatus = new() { ApiClient = this };
        DocumentTag = new() { ApiClient = this };
        DocumentType = new() { ApiClient = this };
        Group = new() { ApiClient = this };
        Matter = new() { ApiClient = this };
        MatterTag = new() { ApiClient = this };
        MatterType = new() { ApiClient = this };
        Office = new() { ApiClient = this };
        User = new() { ApiClient = this };
        DocumentFile = new() { ApiClient = this };
        DocumentFileVersion = new() { ApiClient = this };
        DocumentFolder = new() { ApiClient = this };
        DocumentContent = new() { ApiClient = this };
        DocumentVersion = new() { ApiClient = this };
        EmailFile = new() { ApiClient = this };
        EmailFolder = new() { ApiClient = this };
        NoteFile = new() { ApiClient = this };
        NoteFolder = new() { ApiClient = this };
        Telemetry = new() { ApiClient = this };

        Endpoints = [Job, ExportMatter, Contact, ContactTag, DocumentStatus, DocumentTag, DocumentType, Group, Matter, MatterTag, MatterType, Office, User, DocumentFile, DocumentFileVersion, DocumentFolder, DocumentContent, DocumentVersion, EmailFile, EmailFolder, NoteFile, NoteFolder, Telemetry];

        // The services are created after the endpoints because they receive this; the keep-alive
        // service calls User, which is already set by now.
        TokenRefreshService = new(this, AccessToken);
        // The probe client in FromApiClientTokenAsync passes false here; only the final client
        // passes true.
        TokenRefreshService.StartIf(AutoRefreshToken);
        if (KeepAlive)
            KeepAliveService = new(this);
    }

    /// <summary>
    /// Gets a disposable token holder from the refresh service and applies its value to the
    /// request; the using block disposes the holder even if ApplyToAsync throws.
    /// </summary>
    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        using (var AccessToken = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait())
            await AccessToken.Value.ApplyToAsync(Input, Token).DefaultAwait();
    }

    /// <summary>
    /// Returns null when no endpoint is an Endpoint&lt;TJson&gt;, and the first in Endpoints order
    /// when several are.
    /// </summary>
    public Endpoint<TJson> GetEndpoint<TJson>() => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// Has no try block, so exceptions from ApiClientTokens.Create propagate; validation happens in
    /// FromApiClientTokenAsync.
    /// </summary>
    public static async Task<ApiClient> FromAuthResponseAsync(Shard Shard, AuthResponseJson Value, CancellationToken Token = default)
    {
        var y = ApiClientTokens.Create(Value);
        return await FromApiClientTokenAsync(Shard, y, Token).DefaultAwait();
    }

    /// <summary>
    /// Any failure in the refresh call, token creation or validation is swallowed and yields null,
    /// so callers check for null rather than catch.
    /// </summary>
    public static async Task<ApiClient> FromRefreshTokenAsync(Shard Shard, string RefreshToken, CancellationToken Token = default)
    {
        ApiClient ret = null;
        try
        {
            var y = await AuthenticationEndpoint.AuthorizeRefreshTokenAsync(Shard, RefreshToken, Token).DefaultAwait();
            ret = await FromAuthResponseAsync(Shard, y, Token).DefaultAwait();
        }
        catch (Exception Ex)
        { Ex.Ignore(); }
        return ret;
    }

    public static async Task<ApiClient> FromUserAsync(Shard Shard, string UserName, string Password, CancellationToken Token = default)
    {
        ApiClient ret = null;
        try
        {
            var y = await AuthenticationEndpoint.AuthorizeUserAsync(Shard, UserName, Password, Token).DefaultAwait();
            ret = await FromAuthResponseAsync(Shard, y, Token).DefaultAwait();
        }
        catch (Exception Ex)
        { Ex.Ignore(); }
        return ret;
    }

    /// <summary>
    /// Wraps the raw token as an auth response with Expires_At at DateTimeOffset.MaxValue and the
    /// token in IdToken; no refresh token is set.
    /// </summary>
    public static async Task<ApiClient> FromAccessTokenAsync(Shard Shard, string AccessToken, CancellationToken Token = default)
    {
        ApiClient ret = null;
        try
        {
            var Temp = new AuthResponseJson
            {
                Expires_At = System.DateTimeOffset.MaxValue,
                IdToken = AccessToken
            };
            ret = await FromAuthResponseAsync(Shard, Temp, Token).DefaultAwait();
        }
        catch (Exception Ex)
        { Ex.Ignore(); }
        return ret;
    }

    public static async Task<ApiClient> FromApiClientTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
    {
        ApiClient ret = null;
        var Success = false;
        // One handler backs both the quick sender and, later, the retrying default sender;
        // automatic decompression accepts every method.
        var DefaultHttpClient = HttpClientHandlers.Create();
        DefaultHttpClient.AutomaticDecompression = DecompressionMethods.All;
        var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient(DefaultHttpClient);
        var BlobHttpClient = BlobHttpClientFactory.Create();
        var DocumentSender = HttpRequestMessageSenders.SendUsingHttpClient(BlobHttpClient)
            .RetryOnHttpStatusErrors()
            .RetryOnException();
        try
        {
            // The probe client uses the non-retrying quick sender for both default and quick, with
            // keep-alive and auto-refresh off, so a bad token fails after one attempt. A null
            // current user or any exception leaves Success false, and the method then returns
            // null.
            if (FromApiClientToken(Shard, ApiToken, QuickSender, QuickSender, DocumentSender, false, false) is ApiClient Temp &&
                await Temp.User.GetCurrentUserAsync(Token).DefaultAwait() is not null)
                Success = true;
        }
        catch (Exception Ex)
        { Ex.Ignore(); }
        if (Success)
        {
            // Status codes for the default sender's retry rule: the temporary-error set plus the
            // unknown error.
            var StatusCodes = new List<HttpStatusCode>
            {
                    HttpStatusCodes.TemporaryErrors,
                    HttpStatusCodes.UnknownError
            }.ToArray();
            var DefaultSender = HttpRequestMessageSenders.SendUsingHttpClient(DefaultHttpClient)
                .RetryOnHttpStatusCodes((IEnumerable<HttpStatusCode>)StatusCodes)
                .RetryOnException();
            // The client is built again with the retrying default sender, keep-alive on and
            // auto-refresh on; the probe client is not kept.
            ret = FromApiClientToken(Shard, ApiToken, DefaultSender, QuickSender, DocumentSender, true, true);
        }
        return ret;
    }

    public static ApiClient FromApiClientToken(Shard Shard, ApiClientToken ApiToken,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender,
        bool KeepAlive, bool AutoRefreshToken)
    {
        // Returns null if Shard or ApiToken is null; the senders are passed on unchecked.
        ApiClient x = null;
        if (Shard is not null && ApiToken is not null)
        {
            x = new(Shard, ApiToken, DefaultSender, QuickSender, DocumentSender, KeepAlive, AutoRefreshToken);
        }
        return x;
    }
    /// <summary>
    /// The first matching runtime type picks the page. DocumentVersionJson links to its document
    /// through DocumentId, and lookup lists such as tags and types go to fixed preference pages.
    /// Any other object, including null, gives the relative "/" rather than an absolute URI.
    /// </summary>
    public string GetViewUri(object Input) => (Input is ContactJson) ? Shard.WebHost.AbsoluteUri($"/Contact/View/{((ContactJson)Input).Id}") :
        (Input is MatterJson) ? Shard.WebHost.AbsoluteUri($"/Matter/index.aspx?MatterID={((MatterJson)Input).Id}") :
        (Input is DocumentFileJson) ? Shard.WebHost.AbsoluteUri($"/Document/index.aspx?DocID={((DocumentFileJson)Input).Id}") :
        (Input is NoteFileJson) ? Shard.WebHost.AbsoluteUri($"/Note/index.aspx?NoteID={((NoteFileJson)Input).Id}") :
        (Input is DocumentVersionJson) ? Shard.WebHost.AbsoluteUri($"/Document/index.aspx?DocID={((DocumentVersionJson)Input).DocumentId}") :
        (Input is DocumentFolderJson) ? GetFolderUri(((DocumentFolderJson)Input)) :
        (Input is GroupJson) ? Shard.WebHost.AbsoluteUri($"/Group/View/{((GroupJson)Input).Id}") :
        (Input is DocumentStatusJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/documentstatuses.aspx") :
        (Input is DocumentTagJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/documenttags.aspx") :
        (Input is DocumentTypeJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/documenttypes.aspx") :
        (Input is ContactTagJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/contacttags.aspx") :
        (Input is MatterTagJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/matterTags.aspx") :
        (Input is MatterTypeJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/mattertypes.aspx") :
        (Input is OfficeJson) ? Shard.WebHost.AbsoluteUri("/UserPreferences/offices.aspx") :
        "/";

    /// <summary>
    /// Joins the parts that WhereIsNotBlank keeps with '/'. For example, MatterId 5, Path "a", Name
    /// "b" and Id 9 give "/Matter/index.aspx?MatterID=5/a/b/id=9" before AbsoluteUri. With MatterId
    /// 0 the first part is the resource folder list.
    /// </summary>
    string GetFolderUri(DocumentFolderJson V1) => Shard.WebHost.AbsoluteUri(string.Join('/',
        new[]
        {
            (V1.MatterId != 0) ? $"/Matter/index.aspx?MatterID={V1.MatterId}" : "/Resource/List.aspx?ResType=Folder",
            V1.Path,
            V1.Name,
            $"id={V1.Id}"
        }.WhereIsNotBlank()));
}
