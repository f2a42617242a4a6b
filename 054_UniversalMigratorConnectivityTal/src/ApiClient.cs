/*
 * Builds a client for one shard's host whose endpoint objects all hold a back-reference to it and
 * send through its shared Sender and Builder. FromSessionTokenAsync first probes the connection
 * with a plain sender and no token refresh. Only if the probe succeeds does it build the final
 * client, with retries and automatic refresh, on the same cookie-carrying HttpClient.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <inheritdoc />
public class ApiClient : DisplayClass
{
	private ApiClient( Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, bool AutoRefreshToken )
	{
		this.Shard = Shard;
		this.Sender = Sender;
		this.Builder = Builder;

		// Every endpoint is wired to this instance before the refresh service is created, because
		// GetNewTokenAsync reaches the Token endpoint through the client.
		CalendarEntry = new() { ApiClient = this };
		ContactConfig = new() { ApiClient = this };
		Contact = new() { ApiClient = this };
		ContactCustomFieldValue = new() { ApiClient = this };
		CustomFieldDefinitionFieldType = new() { ApiClient = this };
		CustomFieldValue = new() { ApiClient = this };
		CustomProjectType = new() { ApiClient = this };
		Deadline = new() { ApiClient = this };
		DeadlineChain = new() { ApiClient = this };
		DocumentFile = new() { ApiClient = this };
		DocumentFolder = new() { ApiClient = this };
		ExpenseActivity = new() { ApiClient = this };
		FeeActivity = new() { ApiClient = this };
		Invoices = new() { ApiClient = this };
		Matter = new() { ApiClient = this };
		MatterRelationship = new() { ApiClient = this };
		Note = new() { ApiClient = this };
		Organization = new() { ApiClient = this };
		ParticipatingContact = new() { ApiClient = this };
		ParticipatingUser = new() { ApiClient = this };
		Payment = new() { ApiClient = this };
		ProjectCalendar = new() { ApiClient = this };
		TagDefinition = new() { ApiClient = this };
		TimeActivity = new() { ApiClient = this };
		User = new() { ApiClient = this };
		Token = new() { ApiClient = this };

		//The initial token is considered expired so that it gets refreshed right away.
		var Now = DateTimeOffset.Now.ToUnixTimeMilliseconds();
		// Setting ExpiresAt to the current moment makes GetRefreshDate return that moment, so the
		// first refresh is already due.
		var InitialToken = new TokenResponseJson
		{
			EnableTokenRefresh = true,
			ExpiresAt = Now,
			SessionExpires = Now,
			UserUpdateNeeded = false,
		};

		TokenRefreshService = new( this, InitialToken );
		// The probe client in FromSessionTokenAsync passes false here, and the final client passes
		// true.
		TokenRefreshService.StartIf( AutoRefreshToken );
	}

	/// <summary>
	/// Creates an <see cref="ApiClient"/> from cookies in <paramref name="Sender"/>.
	/// </summary>
	public static ApiClient? FromSessionToken
	(
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		Shard Shard,
		ApiClientToken? Token,
		bool AutoRefreshToken
	)
	{
		ApiClient? ret = null;

		// A null Shard or Token returns null. Token is only null-checked here, and its cookies
		// reach requests through the HttpClient behind Sender.
		if( Shard is not null && Token is not null )
		{
			var builder = HttpRequestMessageBuilders.Default;

			ret = new( Shard, Sender, builder, AutoRefreshToken );
		}

		return ret;
	}

	/// <summary>
	/// Creates an <see cref="ApiClient"/> from cookies in <paramref name="ApiToken"/>.
	/// </summary>
	public static async Task<ApiClient?> FromSessionTokenAsync
	(
		Shard Shard,
		ApiClientToken? ApiToken,
		CancellationToken Token = default
	)
	{
		ApiClient? ret = null;

		var Success = false;

		//Create the HTTPClient we're going to use for the API client
		var Handler = HttpClientHandlers.Create();
		// The cookies go into the handler's container, so requests from both the probe client and
		// the final client carry the session.
		Handler.CookieContainer.Add( ApiToken?.Cookies );
		var HttpClient = HttpClientFactory.Create( Handler );

		try
		{
			//Create a temporary API client for testing if we can actually connect.
			var ApiClient = FromSessionToken( HttpRequestMessageSenders.SendUsingHttpClient( HttpClient ), Shard, ApiToken, default );

			//Test if the API client can be used.
			if( ApiClient is not null )
			{
				// Success needs at least one organization with a non-null Id. An empty list makes
				// FirstOrDefault null, and the method then returns null.
				if( ( await ApiClient!.Organization.ListAsync( Token ).DefaultAwait() ).FirstOrDefault()?.Id is { } )
				{
					Success = true;
				}
			}
		}
		catch( Exception ex )
		{
			// Any exception, including cancellation through Token, leaves Success false, so the
			// method returns null instead of throwing.
			ex.Ignore();
		}

		if( Success )
		{
			//Create real API client
			var Sender = HttpClient
				.SendUsingHttpClient()
				.RetryOnHttpStatusErrors()
				.RetryOnException();

			// Reusing the same HttpClient keeps the cookies, now with retries on HTTP status
			// errors and on exceptions.
			ret = FromSessionToken( Sender, Shard, ApiToken, true );
		}

		return ret;
	}

	internal string AbsoluteUri( string RelativeUri ) => $"https://{Shard.HostName}{RelativeUri}";
	/// <summary>
	/// Matches on Input's runtime type. Templates map to the shared settings page without an Id,
	/// and null or any other type gives null.
	/// </summary>
	public string? GetViewUrl( object? Input ) => Input switch
	{
		DeadlineChainInstanceJson Chain => AbsoluteUri( $"/Project/Edit/{Chain.ProjectId}#deadlineChain/{Chain.Id}" ),
		DeadlineChainTemplateJson Chain => AbsoluteUri( $"/Account/Settings/deadline-chains" ),
		PersonJson Person => AbsoluteUri( $"/Contact/Edit/{Person.OrgId}#contact/{Person.Id}" ),
		ProjectJson Project => AbsoluteUri( $"/Project/Edit/{Project.Id}" ),
		_ => null
	};

	public Shard Shard { get; }
	internal IHttpRequestMessageBuilder Builder { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }

	public CalendarEntryEndpoint CalendarEntry { get; }
	public ContactConfigEndpoint ContactConfig { get; }
	public ContactCustomFieldValueEndpoint ContactCustomFieldValue { get; }
	public ContactEndpoint Contact { get; }
	public CustomFieldDefinitionFieldTypeEndpoint CustomFieldDefinitionFieldType { get; }
	public CustomFieldValueEndpoint CustomFieldValue { get; }
	public CustomProjectTypeEndpoint CustomProjectType { get; }
	public DeadlineEndpoint Deadline { get; }
	public DeadlineChainEndpoint DeadlineChain { get; }
	public DocumentFileEndpoint DocumentFile { get; }
	public DocumentFolderEndpoint DocumentFolder { get; }
	public ExpenseActivityEndpoint ExpenseActivity { get; }
	public FeeActivityEndpoint FeeActivity { get; }
	public InvoiceEndpoint Invoices { get; }
	public MatterEndpoint Matter { get; }
	public MatterRelationshipEndpoint MatterRelationship { get; }
	public NoteEndpoint Note { get; }
	public OrganizationEndpoint Organization { get; }
	public ParticipatingContactEndpoint ParticipatingContact { get; }
	public ParticipatingUserEndpoint ParticipatingUser { get; }
	public PaymentEndpoint Payment { get; }
	public ProjectCalendarEndpoint ProjectCalendar { get; }
	public TagDefinitionEndpoint TagDefinition { get; }
	public TimeActivityEndpoint TimeActivity { get; }
	public UserEndpoint User { get; }
	public TokenEndpoint Token { get; }

	ApiClientTokenRefreshService TokenRefreshService { get; }
}
