using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// CasePeer API client
/// </summary>
public partial class ApiClient : DisplayClass
{
    /// <summary>
    /// CasePeer application associated with this HTTP client connection
    /// </summary>
    public Application Application { get; }
    /// <summary>
    /// CasePeer application shard
    /// </summary>
    public Shard Shard { get; }
    /// <summary>
    /// API client token refresh service
    /// </summary>
    ApiClientTokenRefreshService TokenRefreshService { get; }
    /// <summary>
    /// Current access token info
    /// </summary>
    public AuthorizationResponseJson AccessToken => TokenRefreshService.CurrentValue;
    /// <summary>
    /// HTTP request message builder with standard authorization and JSON Accept headers
    /// </summary>
    public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
    /// <summary>
    /// HTTP request message sender for upload document requests
    /// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }
    /// <summary>
    /// HTTP request message sender for default and other requests
    /// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
    /// <summary>
    /// CasePeer case endpoint
    /// </summary>
    public CaseEndpoint Case { get; }
    /// <summary>
    /// CasePeer case document endpoint
    /// </summary>
    public CaseDocumentFileEndpoint CaseDocumentFile { get; }
    /// <summary>
    /// CasePeer case document version endpoint
    /// </summary>
    public CaseDocumentFileVersionEndpoint CaseDocumentFileVersion(string DocumentId) =>
		new CaseDocumentFileVersionEndpoint { ApiClient = this, DocumentId = DocumentId };
    /// <summary>
    /// CasePeer case document folder endpoint
    /// </summary>
    public CaseDocumentFolderEndpoint CaseDocumentFolder { get; }
    /// <summary>
    /// CasePeer case note endpoint
    /// </summary>
    public CaseNoteEndpoint CaseNote { get; }
    /// <summary>
    /// CasePeer case photo endpoint
    /// </summary>
    public CasePhotoEndpoint CasePhoto { get; }
    /// <summary>
    /// CasePeer case task endpoint
    /// </summary>
    public CaseTaskEndpoint CaseTask { get; }
    /// <summary>
    /// CasePeer case worker endpoint
    /// </summary>
    public CaseWorkerEndpoint CaseWorker { get; }
    /// <summary>
    /// CasePeer client endpoint
    /// </summary>
    public ClientEndpoint Client { get; }
    /// <summary>
    /// CasePeer client insurance endpoint
    /// </summary>
    public ClientInsuranceEndpoint ClientInsurance { get; }
    /// <summary>
    /// CasePeer contact endpoint
    /// </summary>
    public ContactEndpoint Contact { get; }
    /// <summary>
    /// CasePeer contact type endpoint
    /// </summary>
    public ContactTypeEndpoint ContactType { get; }
    /// <summary>
    /// CasePeer cost endpoint
    /// </summary>
    public CostEndpoint Cost { get; }
    /// <summary>
    /// CasePeer defendant endpoint
    /// </summary>
    public DefendantEndpoint Defendant { get; }
    /// <summary>
    /// CasePeer defendant type endpoint
    /// </summary>
    public DefendantTypeEndpoint DefendantType { get; }
    /// <summary>
    /// CasePeer defendant insurance endpoint
    /// </summary>
    public DefendantInsuranceEndpoint DefendantInsurance { get; }
    /// <summary>
    /// CasePeer document category endpoint
    /// </summary>
    public DocumentCategoryEndpoint DocumentCategory { get; }
    /// <summary>
    /// CasePeer expert witness type endpoint
    /// </summary>
    public ExpertWitnessTypeEndpoint ExpertWitnessType { get; }
    /// <summary>
    /// CasePeer health lien endpoint
    /// </summary>
    public HealthLienEndpoint HealthLien { get; }
    /// <summary>
    /// CasePeer incident endpoint
    /// </summary>
    public IncidentEndpoint Incident { get; }
    /// <summary>
    /// CasePeer injury endpoint
    /// </summary>
    public InjuryEndpoint Injury { get; }
    /// <summary>
    /// CasePeer language endpoint
    /// </summary>
    public LanguageEndpoint Language { get; }
    /// <summary>
    /// CasePeer note category endpoint
    /// </summary>
    public NoteCategoryEndpoint NoteCategory { get; }
    /// <summary>
    /// CasePeer priority endpoint
    /// </summary>
    public PriorityEndpoint Priority { get; }
    /// <summary>
    /// CasePeer reminder endpoint
    /// </summary>
    public ReminderEndpoint Reminder { get; }
    /// <summary>
    /// CasePeer treatment category endpoint
    /// </summary>
    public TreatmentCategoryEndpoint TreatmentCategory { get; }
    /// <summary>
    /// CasePeer yes/no/maybe endpoint
    /// </summary>
    public YesNoMaybeEndpoint YesNoMaybe { get; }
    /// <summary>
    /// CasePeer case document file blob endpoint
    /// </summary>
    public CaseDocumentFileBlobEndpoint CaseDocumentFileBlob { get; }
    /// <summary>
    /// CasePeer case document file version blob endpoint
    /// </summary>
    public CaseDocumentFileVersionBlobEndpoint CaseDocumentFileVersionBlob { get; }
    /// <summary>
    /// CasePeer case photo blob endpoint
    /// </summary>
    public CasePhotoBlobEndpoint CasePhotoBlob { get; }
    /// <summary>
    /// CasePeer firm endpoint
    /// </summary>
    public FirmEndpoint Firm { get; }
    /// <summary>
    /// CasePeer API endpoints
    /// </summary>
	public ImmutableArray<object?> Endpoints { get; }

    /// <summary>
    /// Current user information
    /// </summary>
    public CaseWorkerJson UserInfo { get; }
    /// <summary>
    /// Current firm information
    /// </summary>
    public FirmJson FirmInfo { get; }
    /// <summary>
    /// Initialize a CasePeer API client
    /// </summary>
	protected ApiClient(Application? Application, Shard? Shard, AuthorizationResponseJson? AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender, bool AutoRefreshToken, CaseWorkerJson UserInfo, FirmJson FirmInfo)
	{
		this.Application = Application;
		this.Shard = Shard;
		this.DefaultSender = DefaultSender;
		this.DocumentSender = DocumentSender;
		// Authorization is attached by a callback when each request is built, not fixed here.
		// Every request therefore picks up whatever token the refresh service holds at that
		// moment.
		this.AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync).AcceptJson();
        Case = new CaseEndpoint { ApiClient = this };
        CaseDocumentFile = new CaseDocumentFileEndpoint { ApiClient = this };
        CaseDocumentFolder = new CaseDocumentFolderEndpoint { ApiClient = this };
        CaseNote = new CaseNoteEndpoint { ApiClient = this };
        CasePhoto = new CasePhotoEndpoint { ApiClient = this };
        CaseTask = new CaseTaskEndpoint { ApiClient = this };
        CaseWorker = new CaseWorkerEndpoint { ApiClient = this };
        Client = new ClientEndpoint { ApiClient = this };
        ClientInsurance = new ClientInsuranceEndpoint { ApiClient = this };
        Contact = new ContactEndpoint { ApiClient = this };
        ContactType = new ContactTypeEndpoint { ApiClient = this };
        Cost = new CostEndpoint { ApiClient = this };
        Defendant = new DefendantEndpoint { ApiClient = this };
        DefendantType = new DefendantTypeEndpoint { ApiClient = this };
        DefendantInsurance = new DefendantInsuranceEndpoint { ApiClient = this };
        DocumentCategory = new DocumentCategoryEndpoint { ApiClient = this };
        ExpertWitnessType = new ExpertWitnessTypeEndpoint { ApiClient = this };
        HealthLien = new HealthLienEndpoint { ApiClient = this };
        Incident = new IncidentEndpoint { ApiClient = this };
        Injury = new InjuryEndpoint { ApiClient = this };
        Language = new LanguageEndpoint { ApiClient = this };
        NoteCategory = new NoteCategoryEndpoint { ApiClient = this };
        Priority = new PriorityEndpoint { ApiClient = this };
        Reminder = new ReminderEndpoint { ApiClient = this };
        TreatmentCategory = new TreatmentCategoryEndpoint { ApiClient = this };
        YesNoMaybe = new YesNoMaybeEndpoint { ApiClient = this };
        CaseDocumentFileBlob = new CaseDocumentFileBlobEndpoint { ApiClient = this };
        CaseDocumentFileVersionBlob = new CaseDocumentFileVersionBlobEndpoint { ApiClient = this };
        CasePhotoBlob = new CasePhotoBlobEndpoint { ApiClient = this };
        Firm = new FirmEndpoint { ApiClient = this };
        // TryGetEndpoint returns the first entry of a matching type, so order decides which
        // endpoint wins if two share a JSON type. Version endpoints are not listed because they
        // are created per document id.
        Endpoints = [Case, CaseDocumentFile, CaseDocumentFolder, CaseNote, CasePhoto, CaseTask, CaseWorker, Client, ClientInsurance, Contact, ContactType, Cost, Defendant, DefendantType, DefendantInsurance, DocumentCategory, ExpertWitnessType, HealthLien, Incident, Injury, Language, NoteCategory, Priority, Reminder, TreatmentCategory, YesNoMaybe, CaseDocumentFileBlob, CaseDocumentFileVersionBlob, CasePhotoBlob, Firm];
		this.UserInfo = UserInfo;
		this.FirmInfo = FirmInfo;
        // The refresh service is created last because it receives this instance. Until this line,
        // AccessToken and the authorization callback would find TokenRefreshService null, so no
        // request may be sent earlier in the constructor.
        this.TokenRefreshService = new ApiClientTokenRefreshService(this, AccessToken);
		// When AutoRefreshToken is false the token is never renewed in the background. The probe
		// client relies on that.
		TokenRefreshService.StartIf(AutoRefreshToken);
    }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// FirmName is null when FirmInfo or its attributes are missing.
		string? FirmName = FirmInfo?.Attributes?.Name ?? default!;
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FirmName);
	}

	async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		using DisposableValue<AuthorizationResponseJson> AccessToken = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
		// When the token is missing or blank, no Authorization header is added and the request
		// goes out without one.
		if (AccessToken.Value?.Access_Token is string Access_Token && Access_Token.IsNotBlank())
			Input.AddAuthorizationBearer(Access_Token);
	}

    /// <summary>
    /// Try to get an endpoint by type
    /// </summary>
	public Endpoint<TJson>? TryGetEndpoint<TJson>()
		=> Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    /// <summary>
    /// Initialize a CasePeer API client from an authorization code
    /// </summary>
	public static async Task<ApiClient> FromCodeAsync(Application? Application, string? Code, string? Code_Verifier, string? RedirectUri, CancellationToken Token = default)
	{
		// The request stays null unless Application, Code and RedirectUri are all present.
		// Code_Verifier is passed through as given and may be null.
		AuthorizationRequest? Request = (null != Application && Code.IsNotBlank() && RedirectUri.IsNotBlank()) ? new AuthorizationRequest
		{
			Application_Key = Application!.Key,
			Application_Secret = Application!.Secret,
			Application_RedirectUri = RedirectUri,
			Grant_Type = "authorization_code",
			Code = Code,
			Code_Verifier = Code_Verifier
		} : null;

        // The shard comes from the application here, unlike the token overloads, which take it as
        // an argument.
        AuthorizationResponseJson? Response = await AuthorizationEndpoint.GetAuthorizationResponseAsync(Application, Request, Token).DefaultAwait();
		return await FromAuthorizationResponseAsync(Application, Application?.Shard, Response, Token).DefaultAwait();
	}

    /// <summary>
    /// Initialize a CasePeer API client from a shard and access token
    /// </summary>
	public static async Task<ApiClient> FromAccessTokenAsync(Application? Application, Shard? Shard, string? AccessToken, CancellationToken Token = default)
	{
		// A blank token yields a null response, so no client is built. Otherwise the response
		// holds only the access token, with no refresh token.
		AuthorizationResponseJson? Response = AccessToken.IsNotBlank() ? new AuthorizationResponseJson
		{
			Access_Token= AccessToken
		} : null;

		return await FromAuthorizationResponseAsync(Application, Shard, Response, Token).DefaultAwait();
	}

    /// <summary>
    /// Initialize a CasePeer API client from a shard and refresh token
    /// </summary>
	public static async Task<ApiClient> FromRefreshTokenAsync(Application? Application, Shard? Shard, string? RefreshToken, CancellationToken Token = default)
	{
		// The refresh token is exchanged for a new authorization response before any client
		// exists.
		AuthorizationResponseJson? Response = await AuthorizationEndpoint.GetRefreshTokenResponseAsync(Application, RefreshToken, Token).DefaultAwait();
		return await FromAuthorizationResponseAsync(Application, Shard, Response, Token).DefaultAwait();
	}

    /// <summary>
    /// Initialize a CasePeer API client from an authorization response
    /// </summary>
    static async Task<ApiClient?> FromAuthorizationResponseAsync(Application? Application, Shard? Shard, AuthorizationResponseJson? ApiClientToken, CancellationToken Token = default)
    {
		// Without a shard or a token no client is built and the method returns null.
		if (null!=Shard && ApiClientToken is not null)
		{
            // The same plain sender serves as both default and document sender for the probe
            // client.
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> InitialSender = HttpRequestMessageSenders.SendUsingHttpClient();

            // Placeholder user info with empty id and names. It is never replaced below, so the
            // final client exposes it as UserInfo too.
            CaseWorkerJson UserInfo = new CaseWorkerJson
            {
                Id = "",
                Attributes = new CaseWorkerJsonAttributes
                {
                    FirstName = "",
                    LastName = ""
                }
            };


            // Placeholder firm info. It lets the probe client show a name in the debugger before
            // the real firm is known.
            FirmJson? FirmInfo = new FirmJson
            {
                Id = "",
                Attributes = new FirmJsonAttributes
                {
                    Name = "CasePeer"
                }
            };

			ApiClient? Client = new ApiClient
                (Application,
                Shard,
                ApiClientToken,
                InitialSender,
                InitialSender,
                false,
                UserInfo,
                FirmInfo
                );

            // The probe client sends each request once without retry and with auto refresh off. It
            // is only used for this call and is then dropped.
            try
                {
                // The real firm replaces the placeholder only if this call returns without
                // throwing.
                FirmInfo = await Client.Firm.GetCurrentFirmAsync(true, Token).DefaultAwait();
                }
            catch (Exception Error)
                {
                Error.Ignore();
                FirmInfo = null;
                }

            // A client with retrying senders and auto refresh is built only when FirmInfo has a
            // name at this point.
            if (null != FirmInfo?.Attributes?.Name)
                {
                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
                // Document uploads get their own HttpClient with Timeout set to
                // Timeouts.HttpUpload. This way large uploads are governed by that limit and not
                // by the default sender's client.
                HttpClient UploadClient = HttpClientFactory.Create();
                UploadClient.Timeout = Timeouts.HttpUpload;
                // Both senders retry on HTTP status errors and on exceptions. A non-idempotent
                // request may therefore reach the server more than once.
                IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender = HttpRequestMessageSenders.SendUsingHttpClient(UploadClient).RetryOnHttpStatusErrors().RetryOnException();
                // The final client starts background token refresh with the same token the probe
                // used.
                return new ApiClient
                    (Application,
                    Shard,
                    ApiClientToken,
                    DefaultSender,
                    DocumentSender,
                    true,
                    UserInfo,
                    FirmInfo
                    );
                }
		}

        return default; 
    }

    /// <summary>
    /// Get a web view link for the given object
    /// </summary>
    public string? GetViewUrl(object? Input)
	{
		// Only CaseWorkerJson maps to a link, and every worker gets the same "Home/" page on the
		// shard's API host. All other inputs, including null, give null.
		return Input switch
		{
			CaseWorkerJson => Shard.ApiHost.AbsoluteUri($"Home/"),
			_ => default
		};
	}
}
