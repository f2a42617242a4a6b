/*
 * Builds and holds an authenticated client for a web API. The factory methods turn an
 * authorization code, user credentials, a refresh token or a raw access token into an auth
 * response and wrap it in a token. They then probe the token by fetching the current user through
 * one non-retrying sender, and on success build the final client with retrying senders, keep-alive
 * and auto refresh. The client owns one instance of each endpoint, each pointing back to it, and
 * an authenticated request builder that asks the refresh service for a token on every request.
 * Alongside sit the application record, scope-to-string mapping, keep-alive pings, JSON options,
 * an error converter and the abstract token base.
 */
global using static System.Net.HttpStatusCode;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.IManageWork;

#pragma warning disable CA1822
public class ApiClient : DisplayClass
{
    public Shard Shard { get; }
    public ApiClientApplication Application { get; }
    /// <summary>
    /// Not stored on the client: each read goes to the refresh service, so the value can change
    /// during the client's life when the service replaces the token.
    /// </summary>
    public ApiClientToken AccessToken => TokenRefreshService.CurrentValue;

    /// <summary>
    /// The probe client in FromApiClientTokenAsync uses QuickSender for all three slots. The final
    /// client's DefaultSender is built from a null HttpClient argument and retries temporary errors
    /// and exceptions.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    /// <summary>
    /// QuickSender has no retry wrapping. It shares the blob HttpClient with BlobSender.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
    /// <summary>
    /// BlobSender uses the same blob HttpClient as QuickSender, but adds the same retry rules as
    /// DefaultSender.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender { get; }

    /// <summary>
    /// AuthenticatedBuilder runs ActionAuthorizationAsync when a request is built, so the token is
    /// fetched at send time rather than fixed at construction. UnauthenticatedBuilder is the plain
    /// default builder with no authorization step.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

    #region Endpoints
    public CaptionEndpoint Captions { get; }
    public ConfigEndpoint Config { get; }
    public ContainerItemEndpoint ContainerItem { get; }
    public CustomEndpoint Custom { get; }
    public DocumentCategory1Endpoint DocumentCategory1 { get; }
    public DocumentCategory2Endpoint DocumentCategory2 { get; }
    public DocumentFileEndpoint DocumentFile { get; }
    public DocumentFolderEndpoint DocumentFolder { get; }
    public DocumentHistoryEndpoint DocumentHistory { get; }
    public DocumentHistoryActivityEndpoint DocumentHistoryActivity { get; }
    public DocumentTypeEndpoint DocumentType { get; }
    public DocumentVersionEndpoint DocumentVersion { get; }
    public FeatureEndpoint Feature { get; }
    public InitEndpoint Init { get; }
    public LibraryEndpoint Library { get; }
    public LibraryGroupEndpoint LibraryGroup { get; }
    public LibraryGroupMemberEndpoint LibraryGroupMember { get; }
    public LibraryUserEndpoint LibraryUser { get; }
    public NameValuePairEndpoint NameValuePair { get; }
    public SecurityEndpoint Security { get; }
    public UserEndpoint User { get; }
    public WorkspaceEndpoint Workspace { get; }
    public WorkspaceTemplateEndpoint WorkspaceTemplate { get; }
    public AdminLibraryUserEndpoint AdminLibraryUser { get; }

    /// <summary>
    /// GetEndpoint searches only this array, so an endpoint added as a property but not listed here
    /// can't be found by type.
    /// </summary>
    protected ImmutableArray<object> Endpoints { get; }
    #endregion Endpoints

    /// <summary>
    /// Stays null unless the constructor receives KeepAlive as true.
    /// </summary>
    private ApiClientKeepAliveService? KeepAliveService { get; }
    private ApiClientTokenRefreshService TokenRefreshService { get; }

    /// <summary>
    /// Private, so clients are only created through FromApiClientToken, which rejects a null Shard
    /// or token first.
    /// </summary>
    private ApiClient(Shard                Shard,
                      ApiClientToken       AccessToken,
                      ApiClientApplication Application,
                      IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
                      IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
                      IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> BlobSender,
                      bool                 KeepAlive,
                      bool                 AutoRefreshToken)
    {
        this.Shard   = Shard;
        this.Application = Application;
        this.DefaultSender = DefaultSender;
        this.QuickSender   = QuickSender;
        this.BlobSender    = BlobSender;
        // Passes the method rather than a token, so every authenticated request picks up whatever
        // token the refresh service holds at that moment.
        AuthenticatedBuilder = HttpRequestMessageBuilders
                              .Default
                              .ActionAuthorization(ActionAuthorizationAsync);
        UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

        #region Endpoints
        // Each endpoint gets a back reference to this client, through which it reaches the senders
        // and builders.
        Captions                   = new CaptionEndpoint                  { ApiClient = this };
        Config                     = new ConfigEndpoint                   { ApiClient = this };
        ContainerItem              = new ContainerItemEndpoint            { ApiClient = this };
        Custom                     = new CustomEndpoint                   { ApiClient = this };
        DocumentCategory1          = new DocumentCategory1Endpoint        { ApiClient = this };
        DocumentCategory2          = new DocumentCategory2Endpoint        { ApiClient = this };
        DocumentFile               = new DocumentFileEndpoint             { ApiClient = this };
        DocumentFolder             = new DocumentFolderEndpoint           { ApiClient = this };
        DocumentHistory            = new DocumentHistoryEndpoint          { ApiClient = this };
        DocumentHistoryActivity    = new DocumentHistoryActivityEndpoint  { ApiClient = this };
        DocumentType               = new DocumentTypeEndpoint             { ApiClient = this };
        DocumentVersion            = new DocumentVersionEndpoint          { ApiClient = this };
        Feature                    = new FeatureEndpoint                  { ApiClient = this };
        Init                       = new InitEndpoint                     { ApiClient = this };
        Library                    = new LibraryEndpoint                  { ApiClient = this };
        LibraryGroup               = new LibraryGroupEndpoint             { ApiClient = this };
        LibraryGroupMember         = new LibraryGroupMemberEndpoint       { ApiClient = this };
        LibraryUser                = new LibraryUserEndpoint              { ApiClient = this };
        NameValuePair              = new NameValuePairEndpoint            { ApiClient = this };
        Security                   = new SecurityEndpoint                 { ApiClient = this };
        User                       = new UserEndpoint                     { ApiClient = this };
        Workspace                  = new WorkspaceEndpoint                { ApiClient = this };
        WorkspaceTemplate          = new WorkspaceTemplateEndpoint        { ApiClient = this };
        AdminLibraryUser           = new AdminLibraryUserEndpoint         { ApiClient = this };

        // Order matters for GetEndpoint, which returns the first match. If two endpoints derive
        // from Endpoint of the same JSON type, the earlier one wins.
        Endpoints =
        [
            Captions                 ,
            Config                   ,
            ContainerItem            ,
            Custom                   ,
            DocumentCategory1        ,
            DocumentCategory2        ,
            DocumentFile             ,
            DocumentFolder           ,
            DocumentHistory          ,
            DocumentHistoryActivity  ,
            DocumentType             ,
            DocumentVersion          ,
            Feature                  ,
            Init                     ,
            Library                  ,
            LibraryGroup             ,
            LibraryGroupMember       ,
            LibraryUser              ,
            NameValuePair            ,
            Security                 ,
            User                     ,
            Workspace                ,
            WorkspaceTemplate        ,
            AdminLibraryUser         ,
        ];
        #endregion Endpoints

        // Created after the endpoints because it receives this. Nothing earlier in the constructor
        // reads AccessToken, which depends on this service existing. The AutoRefreshToken flag is
        // handed to StartIf.
        TokenRefreshService = new ApiClientTokenRefreshService(this, AccessToken);
        TokenRefreshService.StartIf(AutoRefreshToken);

        // Created last, since the keep-alive service calls the User and Init endpoints, which must
        // already be set.
        if (KeepAlive)
        {
            KeepAliveService = new ApiClientKeepAliveService(this);
        }
    }

    /// <summary>
    /// The value from GetTokenAsync is disposed by the using declaration once the token has been
    /// applied to the request. Cancellation flows through both calls.
    /// </summary>
    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        using var AccessToken = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
        await AccessToken.Value.ApplyToAsync(Input, Token).DefaultAwait();
    }

    /// <summary>
    /// Returns null when no endpoint in Endpoints is an Endpoint of the requested JSON type.
    /// </summary>
    public Endpoint<TJson> GetEndpoint<TJson>() => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// Converts the JSON response to a token and defers to FromApiClientTokenAsync. The result is
    /// therefore null when the probe for the current user fails, despite the non-nullable return
    /// type.
    /// </summary>
    public static async Task<ApiClient> FromAuthResponseAsync(Shard                Shard,
                                                              AuthResponseJson     Value,
                                                              ApiClientApplication Application,
                                                              CancellationToken    Token = default)
    {
        var authToken = ApiClientTokens.Create(Value);
        return await FromApiClientTokenAsync(Shard, authToken, Application, Token).DefaultAwait();
    }

    /// <summary>
    /// Unlike the other factories, this one rethrows after Ignore, so a failed code exchange or
    /// probe exception reaches the caller. It returns null only when the probe finds no user id.
    /// </summary>
    public static async Task<ApiClient?> FromCodeAsync(Shard                Shard,
                                                       ApiClientApplication Application,
                                                       string               Code,
                                                       CancellationToken    Token = default)
    {
        ApiClient? ret = null;
        try
        {
            var response = await AuthenticationEndpoint.AuthorizeCodeAsync(Shard, Application, Code, Token).DefaultAwait();
            ret = await FromAuthResponseAsync(Shard, response, Application, Token).DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
            throw;
        }

        return ret;
    }

    /// <summary>
    /// Every exception, from the credential exchange or client creation, is swallowed, and the
    /// caller gets null.
    /// </summary>
    public static async Task<ApiClient?> FromUserAsync(Shard                Shard,
                                                       ApiClientApplication Application,
                                                       string               UserName,
                                                       string               Password,
                                                       CancellationToken    Token = default)
    {
        ApiClient? ret = null;
        try
        {
            var response = await AuthenticationEndpoint.AuthorizeUserAsync(Shard, Application, UserName, Password, Token).DefaultAwait();
            ret = await FromAuthResponseAsync(Shard, response, Application, Token).DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        return ret;
    }

    /// <summary>
    /// Trades a refresh token for a new auth response. Any failure is swallowed and yields null.
    /// </summary>
    public static async Task<ApiClient?> FromRefreshTokenAsync(Shard                Shard,
                                                               ApiClientApplication Application,
                                                               string               RefreshToken,
                                                               CancellationToken    Token = default)
    {
        ApiClient? ret = null;
        try
        {
            var response = await AuthenticationEndpoint.AuthorizeRefreshTokenAsync(Shard, Application, RefreshToken, Token).DefaultAwait();
            ret = await FromAuthResponseAsync(Shard, response, Application, Token).DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        return ret;
    }

    /// <summary>
    /// No exchange takes place: the given access token is wrapped in a synthetic response with
    /// expiry at DateTimeOffset.MaxValue and no other fields set, then probed like the others.
    /// </summary>
    public static async Task<ApiClient?> FromAccessTokenAsync(Shard                Shard,
                                                              ApiClientApplication Application,
                                                              string               AccessToken,
                                                              CancellationToken    Token = default)
    {
        ApiClient? ret = null;
        try
        {
            var response = new AuthResponseJson
            {
                Expires_At   = DateTimeOffset.MaxValue,
                Access_Token = AccessToken,
            };
            ret = await FromAuthResponseAsync(Shard, response, Application, Token).DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        return ret;
    }

    /// <summary>
    /// Two-phase construction. A throwaway client checks the token by reading the current user, and
    /// only a non-blank user id leads to the real client. Any other outcome, including an
    /// exception, returns null.
    /// </summary>
    public static async Task<ApiClient?> FromApiClientTokenAsync(Shard           Shard,
                                                                 ApiClientToken  ApiToken,
                                                                 ApiClientApplication Application,
                                                                 CancellationToken    Token = default)
    {
        ApiClient? ret = null;
        var        Success    = false;

        // One HttpClient serves the probe, the final QuickSender and the final document sender.
        var HttpClient  = BlobHttpClientFactory.Create();
        var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);

        // BadRequest is removed from the retry set below, so a 400 is never retried even if
        // TemporaryErrors includes it.
        List<HttpStatusCode> Expected = [BadRequest];
        try
        {
            // The probe client passes default for KeepAlive and AutoRefreshToken, both false, so
            // no keep-alive service is created for it, and all three sender slots are the plain
            // QuickSender.
            var client = FromApiClientToken(Shard, ApiToken, Application, QuickSender, QuickSender, QuickSender, default, default);
            if (client != null)
            {
                var currentUser = await client.User.GetCurrentUserAsync(Token).DefaultAwait();
                // A null response, a null id or a blank id all leave Success false.
                if (currentUser?.User_Id is { } id && id.IsNotBlank())
                {
                    Success = true;
                }
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }
        
        if (Success)
        {
            // Retries use TemporaryErrors minus the Expected list, then also retry on exceptions.
            // The document sender below applies the same rules over the shared HttpClient.
            var DefaultSender = HttpRequestMessageSenders
                               .SendUsingHttpClient((HttpClient?)null)
                               .RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except(Expected))
                               .RetryOnException();
            var DocumentSender = HttpRequestMessageSenders
                                .SendUsingHttpClient(HttpClient)
                                .RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except(Expected))
                                .RetryOnException();

            // Built from the same token as the probe, now with retrying senders, keep-alive on and
            // auto refresh on. The probe client is not reused.
            ret = FromApiClientToken(Shard, ApiToken, Application, DefaultSender, QuickSender, DocumentSender, true, true);
        }

        return ret;
    }

    /// <summary>
    /// Synchronous and does no network call. It returns null when Shard or ApiToken is null.
    /// Application and the senders are not checked.
    /// </summary>
    public static ApiClient? FromApiClientToken(Shard                                                                      Shard,
                                                ApiClientToken                                                             ApiToken,
                                                ApiClientApplication                                                       Application,
                                                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
                                                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
                                                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender,
                                                bool                                                                       KeepAlive,
                                                bool                                                                       AutoRefreshToken)
    {
        ApiClient ret = null!;
        if (Shard is not null && ApiToken is not null)
        {
            ret = new ApiClient(Shard,
                                ApiToken,
                                Application,
                                DefaultSender,
                                QuickSender,
                                DocumentSender,
                                KeepAlive,
                                AutoRefreshToken);
        }

        return ret;
    }

    /// <summary>
    /// Maps a model object to a browser URL under Shard.ApiHost; arms are tried top to bottom. For
    /// a CustomJson whose ParentCustomIndex is null, the URL is CustomIndexPath, CustomIndex,
    /// CustomIdPath and Id joined. When the index is set, the parent's index and id come first, and
    /// a null Parent leaves an empty id segment. Category indexes other than 1 or 2, and any
    /// unlisted type, fall to WebAddresses.Base, which is not built from the shard host.
    /// </summary>
    public string GetViewUrl(object Input)
        => Input switch
        {
            CaptionJson theCaption                                     => Shard.ApiHost.AbsoluteUri($"{WebAddresses.CustomPath}{theCaption.Id}"),
            CustomJson { ParentCustomIndex: null } theCustom           => Shard.ApiHost.AbsoluteUri($"{WebAddresses.CustomIndexPath}{theCustom.CustomIndex}{WebAddresses.CustomIdPath}{theCustom.Id}"),
            CustomJson { ParentCustomIndex: not null } theCustom       => Shard.ApiHost.AbsoluteUri($"{WebAddresses.CustomIndexPath}{theCustom.ParentCustomIndex}{WebAddresses.CustomIdPath}{theCustom.Parent?.Id}{WebAddresses.CustomSubIndexPath}{theCustom.CustomIndex}{WebAddresses.CustomIdPath}{theCustom.Id}"),
            DocumentCategoryJson { DocumentCategoryIndex: 1 } theCat   => Shard.ApiHost.AbsoluteUri($"{WebAddresses.DocumentCategoryPath}{theCat.Id}"),
            DocumentCategoryJson { DocumentCategoryIndex: 2 } theCat2  => Shard.ApiHost.AbsoluteUri($"{WebAddresses.DocumentCategoryPath}{theCat2.Parent?.Id}{WebAddresses.DocumentSubCategoryPath}{theCat2.Id}"),
            DocumentFileJson theFile                                   => GetDocumentFileViewUrl(theFile.Id),
            DocumentFileSummaryJson theFileSummary                     => GetDocumentFileViewUrl(theFileSummary.Id),
            DocumentFolderJson theFolder                               => Shard.ApiHost.AbsoluteUri($"{WebAddresses.DocumentFolderPath}{theFolder.Database}{WebAddresses.DocumentFolderIdPath}{theFolder.Id}"),
            DocumentTypeJson theType                                   => Shard.ApiHost.AbsoluteUri($"{WebAddresses.DocumentTypePath}{theType.Id}"),
            LibraryGroupJson theGroup                                  => Shard.ApiHost.AbsoluteUri($"{WebAddresses.LibraryGroupPath}{theGroup.Id}"),
            LibraryUserJson theUser                                    => Shard.ApiHost.AbsoluteUri($"{WebAddresses.LibraryUserPath}{theUser.Id}"),
            WorkspaceJson theWorkspace                                 => GetWorkspaceViewUrl(theWorkspace.Database, theWorkspace.Id),
            WorkspaceSummaryJson theSummary                            => GetWorkspaceViewUrl(theSummary.Database, theSummary.Id),
            _                                                          => WebAddresses.Base,
        };

    /// <summary>
    /// Shared by the full and summary document file arms, so both forms of the same file give the
    /// same URL.
    /// </summary>
    protected string GetDocumentFileViewUrl(string Id) => Shard.ApiHost.AbsoluteUri($"{WebAddresses.DocumentFilePath}{Id}");
    /// <summary>
    /// Workspaces reuse the document folder path, with WorkspaceIdPath instead of
    /// DocumentFolderIdPath before the id.
    /// </summary>
    protected string GetWorkspaceViewUrl(string Database, string Id) => Shard.ApiHost.AbsoluteUri($"{WebAddresses.DocumentFolderPath}{Database}{WebAddresses.WorkspaceIdPath}{Id}");

    /// <summary>
    /// Ignores its input and always returns WebAddresses.Base.
    /// </summary>
    public string GetApiUrl(object Input) => WebAddresses.Base;
}

/// <summary>
/// Holds the registration passed to the authentication calls; all five members are required at
/// initialization.
/// </summary>
public record ApiClientApplication : DisplayRecord
{
    public required string Name { get; init; }
    public required string Key { get; init; }
    public required string Secret { get; init; }
    public required string RedirectUri { get; init; }
    public required ApiClientApplicationScope Scope { get; init; }

    /// <summary>
    /// Adds only Name to what the base builder shows, so Key and Secret are not added to the
    /// debugger display here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Name);
    }
}

public static class ApiClientApplicationScopeExtensions
{
    /// <summary>
    /// A null scope gives null. Any other value is handed to the non-nullable overload.
    /// </summary>
    [return: NotNullIfNotNull(nameof(This))]
    public static string? ToAuthenticationString(this ApiClientApplicationScope? This)
    {
        if (This is {} x)
        {
            return x.ToAuthenticationString();
        }

        return null;
    }

    /// <summary>
    /// User maps to Text.FileSite and Admin to Text.Admin. Any other enum value, such as an
    /// undefined cast number, gives null.
    /// </summary>
    public static string? ToAuthenticationString(this ApiClientApplicationScope This)
        => This switch
           {
               ApiClientApplicationScope.User => Text.FileSite,
               ApiClientApplicationScope.Admin  => Text.Admin,
               _ => null,
           };
}

/// <summary>
/// The base service is given the client. This subclass supplies the ping that runs on it.
/// </summary>
internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
{
    public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient)
    {
    }

    /// <summary>
    /// The two calls sit in separate try blocks so a failure of the first doesn't skip the second,
    /// and errors never escape. No cancellation token is passed, so each call uses its default.
    /// </summary>
    protected override async Task KeepAliveAsync(ApiClient ApiClient)
    {
        try
        {
            await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        try
        {
            await ApiClient.Init.GetAsync().DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }
    }
}

/// <summary>
/// Reading tolerates trailing commas and matches property names regardless of case. Output is
/// compact, and the single converter in the Converters list handles enum values.
/// </summary>
public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
    protected override JsonSerializerOptions GetOptions() => new()
    {
        AllowTrailingCommas        = true,
        PropertyNameCaseInsensitive = true,
        WriteIndented = false,
        Converters =
        {
            System.Text.Json.Converters.StringEnumConverter(),
        },
    };
}

/// <summary>
/// Lets an error field arrive either as a bare string code or as a full object.
/// </summary>
internal class StringToErrorJsonConverter : JsonConverter<ErrorJson?>
{
    /// <summary>
    /// Any token other than a string or an object start, for example null or a number, returns
    /// null.
    /// </summary>
    public override ErrorJson? Read(ref Utf8JsonReader    reader,
                                    Type                  typeToConvert,
                                    JsonSerializerOptions options)
    {
        ErrorJson? ret = null;
        if (reader.TokenType is JsonTokenType.String)
        {
            // Builds the error from its code alone through ErrorJsons.FromCode.
            ret = ErrorJsons.FromCode(reader.GetString());
        }
        else if (reader.TokenType is JsonTokenType.StartObject)
        {
            // Deserializes with ApiClientSerializer's own options rather than the incoming options
            // argument.
            ret = ApiClientSerializer.Instance.Deserialize<ErrorJson>(ref reader);
        }

        return ret;
    }

    public override void Write(Utf8JsonWriter         writer,
                               ErrorJson?              value,
                               JsonSerializerOptions options)
    {
        // Always writes the full object form through ApiClientSerializer, even if the value was
        // read from a string, so reading and then writing does not give back the same JSON.
        ApiClientSerializer.Instance.Serialize(writer, value);
    }
}

/// <summary>
/// ActionAuthorizationAsync calls ApplyToAsync on every authenticated request. The base version
/// leaves the request untouched, so a token type must override it to add credentials.
/// </summary>
public abstract record ApiClientToken : DisplayRecord
{
    public virtual async Task ApplyToAsync(HttpRequestMessage Target, CancellationToken Token) { }
}
#pragma warning restore CA1822
