/*
 * Wraps a remote document API behind one client object that signs each request with a bearer token
 * and exposes a set of endpoint objects, each built with a reference back to this client. Clients
 * come only from the static factories. FromTokenAsync first checks the token by asking for the
 * current user through a plain sender with no retries. Only if that returns a user does it build
 * the client that is kept, which uses rate-limited, retrying senders and starts automatic token
 * refresh. Any failure along that path yields null rather than an exception.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class ApiClient : DisplayClass {
    public Application Application { get; }
    public AuthResponseJson AuthResponse { get; }
	private ApiClientKeepAliveService KeepAliveService { get; }
	public ApiClientTokenService TokenRefreshService { get; }
    
    /// <summary>
    /// Base builder shared by requests; the token is looked up when the authorization delegate
    /// runs, not when this builder is made, so a refreshed token is picked up without rebuilding
    /// it.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    /// <summary>
    /// Same transport as DefaultSender, but in the reliable setup a 400 response is not retried and
    /// comes straight back to the caller.
    /// </summary>
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> ExpectBadRequestSender { get; }

    public UserEndpoint User { get; }
    public GroupEndpoint Group { get; }
    public GroupMemberEndpoint GroupMember { get; }
    public AttributeDefinitionEndpoint AttributeDefinition { get; }
    public AttributePicklistEndpoint AttributePicklist { get; }
    public WorkspaceEndpoint Workspace { get; }
    public ContainerEndpoint Container { get; }
    public ContainerItemEndpoint ContainerItem { get; }
    public DocumentEndpoint Document { get; }
    public DocumentVersionEndpoint DocumentVersion { get; }
    public RepositoryEndpoint Repository { get; }
    public CabinetEndpoint Cabinet { get; }
    public CabinetAttributeEndpoint CabinetAttribute { get; }
    public SystemInfoEndpoint SystemInfo { get; }
    public SearchEndpoint Search { get; }
    public NevEndpoint Nev { get; }

	public RawEndpoint Raw { get; }

    public ApiClientCaching Caching { get; }

    /// <summary>
    /// The cabinet that the listings without a cabinet of their own take; blank, so they take
    /// every cabinet (see AllCabinets).
    /// </summary>
    public string DefaultCabinet { get; } = string.Empty;

    /// <summary>
    /// Private, so callers go through the factories, which validate the token first. The endpoints
    /// receive this client before TokenRefreshService is set, and ActionAuthorizationAsync reads
    /// that service, so no request can be signed until the constructor has finished.
    /// </summary>
    private ApiClient(
        Application Application,
        AuthResponseJson AuthResponse,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> ExpectBadRequestSender,
        Boolean AutoRefreshToken
    ) {
        this.Application = Application;
        this.AuthResponse = AuthResponse;

        AuthenticatedBuilder = HttpRequestMessageBuilders.Default
                                                         .ActionAuthorization(this.ActionAuthorizationAsync)
                                                         .AcceptJson();
        this.DefaultSender = DefaultSender;
        this.ExpectBadRequestSender = ExpectBadRequestSender;

        User = new UserEndpoint(this);
        Group = new GroupEndpoint(this);
        GroupMember = new GroupMemberEndpoint(this);
        AttributeDefinition = new AttributeDefinitionEndpoint(this);
        AttributePicklist = new AttributePicklistEndpoint(this);
        Workspace = new WorkspaceEndpoint(this);
        Container = new ContainerEndpoint(this);
        ContainerItem = new ContainerItemEndpoint(this);
        Document = new DocumentEndpoint(this);
        DocumentVersion = new DocumentVersionEndpoint(this);
        Repository = new RepositoryEndpoint(this);
        Cabinet = new CabinetEndpoint(this);
        CabinetAttribute = new CabinetAttributeEndpoint(this);
        Search = new SearchEndpoint(this);
        Raw = new RawEndpoint(this);
        SystemInfo = new SystemInfoEndpoint(this);
        Nev = new NevEndpoint(this);
        Caching = new ApiClientCaching(this);
        KeepAliveService = new ApiClientKeepAliveService(this);
		TokenRefreshService = new ApiClientTokenService(this, AuthResponse);

        // False for the probing client built in FromTokenAsync and true for the client that is
        // returned, so only the kept client refreshes its token.
        TokenRefreshService.StartIf(AutoRefreshToken);
    }

    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token) {
        // The reference is disposed when the method returns, after the header has been added; if
        // Access_Token is null the request goes out with no Authorization header.
        using var reference = await TokenRefreshService.GetTokenAsync(Token);
        if (reference.Value.Access_Token is { } token) {
            Input.AddAuthorizationBearer(token);
        }
    }

    internal async Task<String> AcceptStringAsync(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder MessageModifier,
        CancellationToken Token
    ) {
        var message = await SendMessageAsync(Sender, MessageModifier, Token);
        var content = await message.Content.ReadAsStringAsync(Token);
        return content;
    }

    internal async Task<T?> AcceptJsonAsync<T>(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder MessageModifier,
        CancellationToken Token
    ) {
        var Response = await SendMessageAsync(
            Sender,
            MessageModifier,
            Token
        );

        // The body is read before the status is checked so that an error payload can be parsed
        // below.
        var resultJson = await Response.Content.ReadAsStringAsync(Token);
        Exception? exception = default;
        // On a failed status, a body that parses to a JsonBase with an Error becomes a typed
        // exception. If the body doesn't parse or has no Error, exception stays null and the body
        // is deserialized as T like a success.
        if(!Response.IsSuccessStatusCode) {
            try {
                if (ConfiguredJsonSerializers.Default.Deserialize<JsonBase>(resultJson) is { Error: { } E }) {
                    exception = ApiClientExceptions.Create(Response.StatusCode, E);
                }
            } catch(Exception E) {
                E.Ignore();
            }
        }

        if(exception != null) {
            throw exception;
        }

        return ConfiguredJsonSerializers.Default.Deserialize<T>(resultJson);
    }

    internal async Task<HttpResponseMessage> SendMessageAsync(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Message,
        CancellationToken Token
    ) {
        var response = await Sender.SendAsync(
            Message,
            Token
        );

        return response;
    }

    private static void ReliableSender(
        out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
        out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> ExpectBadRequestSender
    ) {
        // Both senders share this rate-limited transport and differ only in which status codes
        // they retry.
        var realSender = HttpRequestMessageSenders.SendUsingHttpClient()
                                                  .RespectRateLimits();
        DefaultSender =
            realSender.RetryOnHttpStatusErrors()
                      .RetryOnException();

        // Removes BadRequest from the temporary error codes, so a 400 is not retried here while
        // other temporary errors are.
        ExpectBadRequestSender =
            realSender.RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except([HttpStatusCode.BadRequest]))
                      .RetryOnException();

    }

    /// <summary>
    /// No rate limiting and no retries, so a bad token fails on the first attempt during
    /// validation.
    /// </summary>
    private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FailFastSender() {
        var DefaultSender = HttpRequestMessageSenders.SendUsingHttpClient();

        return DefaultSender;
    }

    /// <summary>
    /// Exchanges the code using a plain HttpClient sender with no retries, then delegates to the
    /// overload below.
    /// </summary>
    public static async Task<ApiClient?> FromAuthCodeAsync(
	    Application App,
	    String RedirectUri,
	    String AuthCode,
	    CancellationToken Token = new CancellationToken()
    ) => await FromAuthCodeAsync(HttpRequestMessageSenders.SendUsingHttpClient(), App, RedirectUri, AuthCode, Token);

    public static async Task<ApiClient?> FromAuthCodeAsync(
	    IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage> Sender,
	    Application App,
	    String RedirectUri,
	    String AuthCode,
	    CancellationToken Token = new CancellationToken()
    ) {
	    // The code is traded for a token, and the token is then validated through FromTokenAsync,
	    // so a code that yields a token that doesn't work still returns null.
	    var AuthToken = await AuthenticationEndpoint.GetTokenAsync(Sender, App, RedirectUri, AuthCode, Token);
	    return await FromTokenAsync(App, AuthToken, Token);
    }

    public static async Task<ApiClient?> FromTokenAsync(
        Application App,
        AuthResponseJson AuthToken,
        CancellationToken Token = new CancellationToken()
    ) {
        // Stays null if App or the token is missing, the access token is blank, the current-user
        // call returns null, or anything throws.
        ApiClient? Ret = default;
        try {
            if (App != null &&
                AuthToken != null &&
                AuthToken.Access_Token.IsNotBlank()
            ) {
                var Sender = FailFastSender();
                // One fail-fast sender serves as both senders, and auto-refresh is off for this
                // probing client.
                var FastClient = new ApiClient(App, AuthToken, Sender, Sender, false);
                if (await FastClient.User.GetCurrentUserAsync(Token) != null) {
                    ReliableSender(out var DefaultSender, out var ExpectBadRequestSender);

                    // A second client is built for use, and the probe client is simply dropped.
                    Ret = new ApiClient(App, AuthToken, DefaultSender, ExpectBadRequestSender, true);
                }
            }
        } catch (Exception E) {
            E.Ignore();
        }

        return Ret;
    }

    public static async Task<ApiClient?> FromTokenAsync(Shard Shard, AuthResponseJson AuthToken, CancellationToken Token=default) {
        ApiClient? Ret = default;
        // Returns null when no web-browser application is registered for the shard or the token is
        // null.
        if(GlobalApplications.WebBrowser.ForShard(Shard) is { } App &&
            AuthToken != null
        ) {
            Ret = await FromTokenAsync(App, AuthToken, Token);
        }

        return Ret;
    }

    /// <summary>
    /// Fans a request out over cabinets: a Source with CabinetId "X" gives a one-item list of
    /// Source itself, while a blank CabinetId with three cached cabinets gives three copies, one
    /// per cabinet Id.
    /// </summary>
    public async Task<ImmutableList<T>> AllCabinets<T>(T Source) where T : CabinetIdRequest{
	    var ret = new List<T>();
	    if (Source.CabinetId.IsNotBlank()) {
		    ret.Add(Source);
	    } else {
			// Uses the cached cabinet list and takes no cancellation token, so the list call can't
			// be cancelled from here.
			foreach(var cab in await this.Caching.Cabinet.List.InvokeAsync()) {
				// A with-expression copies the runtime type of the record, so casting the copy
				// back to T works even though it goes through the base type.
				ret.Add((T)((CabinetIdRequest)Source with { CabinetId= cab.Id } ));
			}
		}
		return ret.ToImmutableList();
    }
}
