/*
 * Builds a client for one shard of the remote API. It holds a request sender and a bearer-token
 * request builder, and creates one data endpoint and one property endpoint per record kind, each
 * given a back-reference to this client. Callers reach endpoints through the named properties or
 * generically by JSON type: data endpoints are found by scanning a list, and property endpoints by
 * looking them up in a table. FromAccessTokenAsync first builds a plain client and proves the
 * token with a current-user call, and only then returns a second client whose sender retries on
 * status errors and exceptions.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

using System.Collections.Immutable;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }
	/// <summary>
	/// Fixed at construction, since it has no setter, so FromAccessTokenAsync has to build a new
	/// client to switch to a retrying sender.
	/// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	/// <summary>
	/// When the client comes from FromAccessToken, this builder carries the bearer token;
	/// UnauthenticatedBuilder is always the default builder with no authorization added.
	/// </summary>
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }
	public AssociationDefinitionDataEndpoint AssociationDefinitionData { get; }
	public AssociationValueDataEndpoint AssociationValueData { get; }
	public OwnerDataEndpoint OwnerData { get; }
	public PipelineDataEndpoint PipelineData { get; }
	public UserDataEndpoint UserData { get; }
	public CallDataEndpoint CallData { get; }
	public CommunicationDataEndpoint CommunicationData { get; }
	public CompanyDataEndpoint CompanyData { get; }
	public DealDataEndpoint DealData { get; }
	public EmailDataEndpoint EmailData { get; }
	public MeetingDataEndpoint MeetingData { get; }
	public NoteDataEndpoint NoteData { get; }
	public PersonDataEndpoint PersonData { get; }
	public PostalMailDataEndpoint PostalMailData { get; }
	public TaskEntryDataEndpoint TaskEntryData { get; }
	public TicketDataEndpoint TicketData { get; }
	public CallPropertyEndpoint CallProperties { get; }
	public CommunicationPropertyEndpoint CommunicationProperties { get; }
	public CompanyPropertyEndpoint CompanyProperties { get; }
	public DealPropertyEndpoint DealProperties { get; }
	public EmailPropertyEndpoint EmailProperties { get; }
	public MeetingPropertyEndpoint MeetingProperties { get; }
	public NotePropertyEndpoint NoteProperties { get; }
	public PersonPropertyEndpoint PersonProperties { get; }
	public PostalMailPropertyEndpoint PostalMailProperties { get; }
	public TaskEntryPropertyEndpoint TaskEntryProperties { get; }
	public TicketPropertyEndpoint TicketProperties { get; }
	/// <summary>
	/// Order matters to GetDataEndpoint, which returns the first entry that is an
	/// Endpoint&lt;TJson&gt;.
	/// </summary>
	protected ImmutableArray<Object> DataEndpoints { get; }
	/// <summary>
	/// Keyed by the record's JSON type rather than the endpoint type, so
	/// GetPropertyEndpoint&lt;CallJson&gt; finds CallProperties.
	/// </summary>
	protected ImmutableDictionary<Type, Object> PropertyEndpoints { get; }

	public ApiClient(
		Shard Shard,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		IHttpRequestMessageBuilder AuthenticatedBuilder)
	{
		this.Shard = Shard;

		DefaultSender = Sender;
		this.AuthenticatedBuilder = AuthenticatedBuilder;
		UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

		// The ApiClient back-reference is set by object initializer, so it is only in place after
		// each endpoint's own constructor has run.
		AssociationDefinitionData = new AssociationDefinitionDataEndpoint() { ApiClient = this };
		AssociationValueData = new AssociationValueDataEndpoint() { ApiClient = this };
		OwnerData = new OwnerDataEndpoint() { ApiClient = this };
		PipelineData = new PipelineDataEndpoint() { ApiClient = this };
		UserData = new UserDataEndpoint() { ApiClient = this };
		CallData = new CallDataEndpoint() { ApiClient = this };
		CommunicationData = new CommunicationDataEndpoint() { ApiClient = this };
		CompanyData = new CompanyDataEndpoint() { ApiClient = this };
		DealData = new DealDataEndpoint() { ApiClient = this };
		EmailData = new EmailDataEndpoint() { ApiClient = this };
		MeetingData = new MeetingDataEndpoint() { ApiClient = this };
		NoteData = new NoteDataEndpoint() { ApiClient = this };
		PersonData = new PersonDataEndpoint() { ApiClient = this };
		PostalMailData = new PostalMailDataEndpoint() { ApiClient = this };
		TaskEntryData = new TaskEntryDataEndpoint() { ApiClient = this };
		TicketData = new TicketDataEndpoint() { ApiClient = this };

		CallProperties = new CallPropertyEndpoint() { ApiClient = this };
		CommunicationProperties = new CommunicationPropertyEndpoint() { ApiClient = this };
		CompanyProperties = new CompanyPropertyEndpoint() { ApiClient = this };
		DealProperties = new DealPropertyEndpoint() { ApiClient = this };
		EmailProperties = new EmailPropertyEndpoint() { ApiClient = this };
		MeetingProperties = new MeetingPropertyEndpoint() { ApiClient = this };
		NoteProperties = new NotePropertyEndpoint() { ApiClient = this };
		PersonProperties = new PersonPropertyEndpoint() { ApiClient = this };
		PostalMailProperties = new PostalMailPropertyEndpoint() { ApiClient = this };
		TaskEntryProperties = new TaskEntryPropertyEndpoint() { ApiClient = this };
		TicketProperties = new TicketPropertyEndpoint() { ApiClient = this };

		DataEndpoints = [
			AssociationDefinitionData,
			AssociationValueData,
			OwnerData,
			PipelineData,
			UserData,
			CallData,
			CommunicationData,
			CompanyData,
			DealData,
			EmailData,
			MeetingData,
			NoteData,
			PersonData,
			PostalMailData,
			TaskEntryData,
			TicketData
		];

		PropertyEndpoints = new Dictionary<Type, Object>() {
			{ typeof(CallJson), CallProperties },
			{ typeof(CommunicationJson), CommunicationProperties },
			{ typeof(CompanyJson), CompanyProperties },
			{ typeof(DealJson), DealProperties },
			{ typeof(EmailJson), EmailProperties },
			{ typeof(MeetingJson), MeetingProperties },
			{ typeof(NoteJson), NoteProperties },
			{ typeof(PersonJson), PersonProperties },
			{ typeof(PostalMailJson), PostalMailProperties },
			{ typeof(TaskEntryJson), TaskEntryProperties },
			{ typeof(TicketJson), TicketProperties }
		}.ToImmutableDictionary();
	}

	/// <summary>
	/// Gives null when no listed data endpoint implements Endpoint&lt;TJson&gt;.
	/// </summary>
	public Endpoint<TJson> GetDataEndpoint<TJson>()
		=> DataEndpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

	/// <summary>
	/// Gives null for a type missing from the table, and also when the stored endpoint is not an
	/// Endpoint&lt;CustomPropertyJson&gt;, because the as cast fails quietly.
	/// </summary>
	public Endpoint<CustomPropertyJson> GetPropertyEndpoint<TJson>()
		=> PropertyEndpoints.TryGetValue(typeof(TJson), null) as Endpoint<CustomPropertyJson>;

	/// <summary>
	/// Makes no network call, so the token is not checked here; returns null when Shard is null or
	/// the token is blank.
	/// </summary>
	public static ApiClient FromAccessToken(
		Shard Shard,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		string AccessToken)
	{
		ApiClient ret = null;

		if ((Shard != null) && AccessToken.IsNotBlank())
		{
			IHttpRequestMessageBuilder builder = HttpRequestMessageBuilders.Default.BearerAuthorization(AccessToken);

			ret = new ApiClient(Shard, Sender, builder);
		}

		return ret;
	}

	/// <summary>
	/// Returns null for a null shard, a blank token, a current-user call that yields null, or any
	/// exception, including cancellation through Token, because the catch below absorbs everything.
	/// </summary>
	public static async Task<ApiClient> FromAccessTokenAsync(
		Shard Shard,
		string AccessToken,
		CancellationToken Token = default)
	{
		ApiClient ret = null;

		if ((Shard != null) && AccessToken.IsNotBlank())
		{
			try
			{
				Boolean validated = false;

				// The validation client's sender has no retry wrappers, unlike the sender given to
				// the client that is returned.
				IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> builder = HttpRequestMessageSenders.SendUsingHttpClient();

				ApiClient val = FromAccessToken(Shard, builder, AccessToken);

				if (val is not null)
				{
					// Actually make a call to see if the token is good.
					validated = (await val.UserData.GetCurrentUserAsync(Token).DefaultAwait() is not null);
				}

				if (validated)
				{
					// The only way to get here is if the above call succeeded.

					// Now retry when we get a slow-down response and then try again.
					builder = HttpRequestMessageSenders.SendUsingHttpClient()
						.RetryOnHttpStatusErrors()
						.RetryOnException();

					// A fresh client is built rather than reusing val, because the sender cannot
					// be replaced after construction.
					ret = FromAccessToken(Shard, builder, AccessToken);
				}
			}
			catch (Exception ex)
			{
				ex.Ignore();
			}
		}

		return ret;
	}
}
