/*
 * Builds authenticated clients for the FenviRex REST API and gives them one endpoint object per
 * resource, each pointing back to the client. The static factories obtain or wrap a token.
 * FromTokenAsync then checks it by requesting the current user through a plain sender. Only when
 * that check returns a user with a positive Id does it build the client it hands out, which uses a
 * rate-limited, retrying sender. Requests built from DefaultMessage ask for the JSON:API media
 * type and take their bearer token from the token refresh service at send time, so a refreshed
 * token is used without rebuilding the client.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

public class ApiClient : DisplayClass
{
	/// <summary>
	/// Either the plain HttpClient sender or the rate-limited, retrying chain, depending on which
	/// factory path built this client; every call through SendAsync goes through it.
	/// </summary>
	private IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }
	public IHttpRequestMessageBuilder DefaultMessage { get; }
	/// <summary>
	/// Holds the current token; it is created at the end of the constructor because it takes this
	/// client, and it is started only when auto refresh was asked for.
	/// </summary>
	private ApiClientTokenRefreshService TokenRefreshService { get; }

	public Application? Application { get; private set; }
	public ApiClientToken? AccessToken => TokenRefreshService.CurrentValue;
	public string ApiEndpoint { get; }
	public string OrgKey { get; }

	/// <summary>
	/// Passes the builder straight to the sender, so authorization and Accept headers must already
	/// be on the builder, as DefaultMessage provides.
	/// </summary>
	public async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Input, CancellationToken Token)
	{
		return await Sender.SendAsync(Input, Token);
	}

	/// <summary>
	/// Runs on each request as the authorization step of DefaultMessage: it fetches the token from
	/// the refresh service, sets the bearer header from its Access_Token, and disposes the fetched
	/// value when the method returns.
	/// </summary>
	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		using var AccessToken = await TokenRefreshService.GetTokenAsync(Token);
		Input.AddAuthorizationBearer(AccessToken.Value.Access_Token);
	}

	private ApiClient(
		string Api_Endpoint,
		string OrgKey,
		ApiClientToken? ApiClientToken,
		Application? Application,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		bool AutoRefreshToken)
	{
		this.ApiEndpoint = Api_Endpoint;
		this.OrgKey = OrgKey;
		this.Application = Application;
		this.Sender = Sender;
		// The authorization step is stored as a delegate, so the token is read when a request is
		// sent, not here.
		this.DefaultMessage = HttpRequestMessageBuilders.Default
			.ActionAuthorization(ActionAuthorizationAsync)
			.Accept(FenviRexHeaders.CustomJsonContentType);

		Calendars = new CalendarEndpoint() { ApiClient = this };
		CalendarAppointments = new CalendarAppointmentEndpoint() { ApiClient = this };
		CalendarAppointmentAttendees = new CalendarAppointmentAttendeeEndpoint() { ApiClient = this };
		Contact = new ContactEndpoint() { ApiClient = this };
		ContactNote = new ContactNoteEndpoint() { ApiClient = this };
		ContactNotificationMethod = new ContactNotificationMethodEndpoint() { ApiClient = this };
		ContactRelatedContact = new ContactRelatedContactEndpoint() { ApiClient = this };
		DocumentContent = new DocumentContentEndpoint() { ApiClient = this };
		ContactDocumentFile = new ContactDocumentFileEndpoint() { ApiClient = this };
		ContactDocumentFolder = new ContactDocumentFolderEndpoint() { ApiClient = this };
		MatterDocumentFile = new MatterDocumentFileEndpoint() { ApiClient = this };
		MatterDocumentFolder = new MatterDocumentFolderEndpoint() { ApiClient = this };
		Email = new EmailEndpoint() { ApiClient = this };
		EmailAssociation = new EmailAssociationEndpoint() { ApiClient = this };
		EmailAttachment = new EmailAttachmentEndpoint() { ApiClient = this };
		ExpenseActivity = new ExpenseActivityEndpoint() { ApiClient = this };
		Invoice = new InvoiceEndpoint() { ApiClient = this };
		Matters = new MatterEndpoint() { ApiClient = this };
		MatterNote = new MatterNoteEndpoint() { ApiClient = this };
		MatterCustomObjectDefinition = new MatterCustomObjectDefinitionEndpoint() { ApiClient = this };
		MatterCustomFieldDefinition = new MatterCustomFieldDefinitionEndpoint() { ApiClient = this };
		MatterCustomFieldPreset = new MatterCustomFieldPresetEndpoint() { ApiClient = this };
		MatterCustomObjectInstance = new MatterCustomObjectInstanceEndpoint() { ApiClient = this };
		MatterCustomFieldInstance = new MatterCustomFieldInstanceEndpoint() { ApiClient = this };
		MatterStage = new MatterStageEndpoint() { ApiClient = this };
		PracticeArea = new PracticeAreaEndpoint() { ApiClient = this };
		Rate = new RateEndpoint() { ApiClient = this };
		RelationshipType = new RelationshipTypeEndpoint() { ApiClient = this };
		RelationshipTypeCustomFieldDefinition = new RelationshipTypeCustomFieldDefinitionEndpoint() { ApiClient = this };
		RelationshipTypeCustomFieldPreset = new RelationshipTypeCustomFieldPresetEndpoint() { ApiClient = this };
		RelationshipTypeCustomFieldInstance = new RelationshipTypeCustomFieldInstanceEndpoint() { ApiClient = this };
		Relationship = new RelationshipEndpoint() { ApiClient = this };
		Role = new RoleEndpoint() { ApiClient = this };
		Setting = new SettingEndpoint() { ApiClient = this };
		TaskEntry = new TaskEntryEndpoint() { ApiClient = this };
		TextMessage = new TextMessageEndpoint() { ApiClient = this };
		TimeActivity = new TimeActivityEndpoint() { ApiClient = this };
		Unit = new UnitEndpoint() { ApiClient = this };
		User = new UserEndpoint() { ApiClient = this };
		// TryGetEndpoint searches this array in order, so if two endpoints match the same generic
		// type, the earlier one here wins; a new endpoint must be added both as a property and
		// here to be found.
		Endpoints = [Calendars,
			CalendarAppointments, CalendarAppointmentAttendees, Contact, ContactNote,
			ContactNotificationMethod, ContactRelatedContact, DocumentContent, ContactDocumentFile, ContactDocumentFolder, MatterDocumentFile, MatterDocumentFolder, Email, EmailAssociation, EmailAttachment, ExpenseActivity, Invoice, Matters,
			MatterNote, MatterCustomObjectDefinition, MatterCustomFieldDefinition, MatterCustomFieldPreset, MatterCustomObjectInstance, MatterCustomFieldInstance, MatterStage, PracticeArea, Rate,
			RelationshipType, RelationshipTypeCustomFieldDefinition, RelationshipTypeCustomFieldPreset, RelationshipTypeCustomFieldInstance, Relationship,
			Role, Setting,
			TaskEntry, TextMessage, TimeActivity, Unit, User];
		TokenRefreshService = new ApiClientTokenRefreshService(this, ApiClientToken);
		// When AutoRefreshToken is false, the service is created and holds the token but is not
		// started.
		TokenRefreshService.StartIf(AutoRefreshToken);
	}

	/// <summary>
	/// Returns the first registered endpoint whose type is or derives from Endpoint&lt;TKey,
	/// TJson&gt;, or null if none does, so generic code can find an endpoint from its key and JSON
	/// types alone.
	/// </summary>
	public Endpoint<TKey, TJson>? TryGetEndpoint<TKey, TJson>()
		where TJson : JsonBase<TKey>
	{
		return Endpoints.OfType<Endpoint<TKey, TJson>>().FirstOrDefault();
	}

	public CalendarEndpoint Calendars { get; }
	public CalendarAppointmentEndpoint CalendarAppointments { get; }
	public CalendarAppointmentAttendeeEndpoint CalendarAppointmentAttendees { get; }
	public ContactEndpoint Contact { get; }
	public ContactNoteEndpoint ContactNote { get; }
	public ContactNotificationMethodEndpoint ContactNotificationMethod { get; }
	public ContactRelatedContactEndpoint ContactRelatedContact { get; }
	public DocumentContentEndpoint DocumentContent { get; }
	public ContactDocumentFileEndpoint ContactDocumentFile { get; }
	public ContactDocumentFolderEndpoint ContactDocumentFolder { get; }
	public MatterDocumentFileEndpoint MatterDocumentFile { get; }
	public MatterDocumentFolderEndpoint MatterDocumentFolder { get; }
	public EmailEndpoint Email { get; }
	public EmailAttachmentEndpoint EmailAttachment { get; }
	public EmailAssociationEndpoint EmailAssociation { get; }
	public ExpenseActivityEndpoint ExpenseActivity { get; }
	public InvoiceEndpoint Invoice { get; }
	public MatterEndpoint Matters { get; }
	public MatterNoteEndpoint MatterNote { get; }
	public MatterCustomObjectDefinitionEndpoint MatterCustomObjectDefinition { get; }
	public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinition { get; }
	public MatterCustomFieldPresetEndpoint MatterCustomFieldPreset { get; }
	public MatterCustomObjectInstanceEndpoint MatterCustomObjectInstance { get; }
	public MatterCustomFieldInstanceEndpoint MatterCustomFieldInstance { get; }
	public MatterStageEndpoint MatterStage { get; }
	public PracticeAreaEndpoint PracticeArea { get; }
	public RateEndpoint Rate { get; private set; }
	public RelationshipTypeEndpoint RelationshipType { get; }
	public RelationshipTypeCustomFieldDefinitionEndpoint RelationshipTypeCustomFieldDefinition { get; }
	public RelationshipTypeCustomFieldPresetEndpoint RelationshipTypeCustomFieldPreset { get; }
	public RelationshipTypeCustomFieldInstanceEndpoint RelationshipTypeCustomFieldInstance { get; }
	public RelationshipEndpoint Relationship { get; }
	public RoleEndpoint Role { get; }
	public SettingEndpoint Setting { get; }
	public TaskEntryEndpoint TaskEntry { get; }
	public TextMessageEndpoint TextMessage { get; }
	public TimeActivityEndpoint TimeActivity { get; }
	public UnitEndpoint Unit { get; }
	public UserEndpoint User { get; }
	/// <summary>
	/// Typed as object so that endpoints with different generic arguments can share one array.
	/// </summary>
	protected ImmutableArray<object> Endpoints { get; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(OrgKey)
			.Postfix.Add(ApiEndpoint);
	}

	/// <summary>
	/// Exchanges an authorization code for a token; of the three wrapping factories, only this one
	/// turns auto refresh on.
	/// </summary>
	public static async Task<ApiClient?> FromCodeAsync(Application Application, string Code, CancellationToken Token = default)
	{
		var ApiClientToken = await AuthenticationEndpoint.GetTokenAsync(Application, Code, Token);
		return await FromTokenAsync(Application, ApiClientToken, true, Token);
	}

	public static async Task<ApiClient?> FromAccessTokenAsync(Application Application, string AccessToken, CancellationToken Token = default)
	{
		// Only Access_Token is set and there is no Refresh_Token, so auto refresh is left off.
		var ApiClientToken = new ApiClientToken() { Access_Token = AccessToken };
		return await FromTokenAsync(Application, ApiClientToken, false, Token);
	}

	public static async Task<ApiClient?> FromRefreshTokenAsync(Application Application, string RefreshToken, CancellationToken Token = default)
	{
		// Exchanges the refresh token for a new token; auto refresh is still passed as false.
		var ApiClientToken = await AuthenticationEndpoint.RefreshTokenAsync(Application, RefreshToken, Token);
		return await FromTokenAsync(Application, ApiClientToken, false, Token);
	}

	/// <summary>
	/// Returns null when the probe throws, when Application is null, when the token lacks
	/// Api_Endpoint or OrgKey, or when the current user does not come back with a positive Id.
	/// </summary>
	public static async Task<ApiClient?> FromTokenAsync(
		Application Application, ApiClientToken ApiClientToken, bool AutoRefreshToken, CancellationToken Token = default)
	{
		ApiClient? ret = null;
		bool Success = false;

		try
		{
			// The probe uses a plain sender and never starts auto refresh, so the check runs
			// without rate limiting or retries.
			var Tmp = FromToken_Fast(ApiClientToken, Application, false);
			if (Tmp != null)
			{
				// A null result, or an Id of zero or less, counts as a failed check.
				if (await Tmp.User.GetCurrentUserAsync(Token) is { Id: > 0 } CurrentUserJson)
				{
					Success = true;
				}
			}
		}
		catch (Exception Error)
		{
			// Any exception, including cancellation through Token, is handed to Ignore and not
			// rethrown here, so it ends as a null result.
			_ = Error.Ignore();
		}

		if (Success)
		{
			// The probe client is dropped, and a second client with the same token is built with
			// the reliable sender and the caller's auto refresh choice.
			ret = FromToken_Reliable(ApiClientToken, Application, AutoRefreshToken);
		}

		return ret;
	}

	static ApiClient? FromToken_Fast(ApiClientToken ApiClientToken, Application Application, bool AutoRefreshToken)
	{
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient();
		return FromToken(ApiClientToken, Application, Sender, AutoRefreshToken);
	}
	static ApiClient? FromToken_Reliable(ApiClientToken ApiClientToken, Application Application, bool AutoRefreshToken)
	{
		// Wraps the HttpClient sender in a fixed window limit, passing Concurrent_Window_Count (1)
		// and Concurrent_Window_Size (TimeSpans.OneSecond / 20), then adds retries on HTTP status
		// errors and on exceptions.
		var Sender = HttpRequestMessageSenders.SendUsingHttpClient()
			.FixedWindowRateLimit(ApiClientLimits.Concurrent_Window_Count, ApiClientLimits.Concurrent_Window_Size)
			.RetryOnHttpStatusErrors()
			.RetryOnException()
			;
		return FromToken(ApiClientToken, Application, Sender, AutoRefreshToken);
	}
	static ApiClient? FromToken(ApiClientToken ApiClientToken, Application Application,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, bool AutoRefreshToken)
	{
		ApiClient? ret = null;
		// Api_Endpoint and OrgKey are read from the token itself; a token missing either one
		// yields null instead of a client.
		if (Application != null && ApiClientToken != null)
		{
			if (ApiClientToken.Api_Endpoint is { } Api_Endpoint)
			{
				if (ApiClientToken.OrgKey is { } OrgKey)
				{
					ret = new ApiClient(Api_Endpoint, OrgKey, ApiClientToken, Application, Sender, AutoRefreshToken);
				}
			}
		}

		return ret;
	}

}
