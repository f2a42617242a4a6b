/*
 * Holds one authenticated connection to a tenant's API and hands out endpoint objects that all
 * point back to it. The constructor creates one HttpClient, which backs two retrying senders, and
 * a default request builder carrying the authorization header and a JSON Accept header. Each
 * endpoint property is created once with ApiClient set to this instance, while the two activity
 * endpoints are created anew on every call. A request through the method-and-fragment
 * SendResponseAsync gets its URL from ShardUri and is built from DefaultBuilder; the builder
 * overload then sends it through DefaultSender and deserializes the body text. GetViewUrl maps
 * known record types to browser links under the same tenant base.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public class ApiClient : global::System.DisplayClass
{
	public Tenant Tenant { get; }

	public string AccessToken { get; }

	/// <summary>
	/// Request template carrying the authorization header and a JSON Accept header; the
	/// fragment-based SendResponseAsync starts every request from it.
	/// </summary>
	public global::System.Net.Http.IHttpRequestMessageBuilder DefaultBuilder { get; }

	internal global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> DefaultSender { get; }

	/// <summary>
	/// Built the same way as DefaultSender and over the same HttpClient instance.
	/// </summary>
	internal global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> DocumentSender { get; }

	/// <summary>
	/// A new endpoint is returned on each call because it is bound to one matter; it is not cached
	/// like the endpoint properties below.
	/// </summary>
	public ActivityEndpoint_Billable Activities_Billable(long MatterId)
	{
		return new ActivityEndpoint_Billable { ApiClient = this, MatterId = MatterId };
	}

	public ActivityEndpoint_Other Activities_Other(long MatterId)
	{
		return new ActivityEndpoint_Other { ApiClient = this, MatterId = MatterId };
	}

	public AppSettingEndpoint AppSetting { get; }

	public CalendarEntryEndpoint CalendarEntry { get; }

	public ChatEndpoint Chat { get; }

	public ClientEndpoint Client { get; }

	public ContactEndpoint Contact { get; }

	public ContactCustomFieldDefinitionEndpoint ContactCustomFieldDefinition { get; }

	public ContactCustomFieldValueEndpoint ContactCustomFieldValue { get; }

	public DocumentEndpoint Document { get; }

	public InvoiceEndpoint Invoice { get; }

	public MatterEndpoint Matter { get; }

	public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinition { get; }

	public NoteEndpoint Note { get; }

	public TaskEntryEndpoint TaskEntry { get; }

	public TagEndpoint Tag { get; }

	public TrustAccountEndpoint TrustAccount { get; }

	public UserEndpoint User { get; }

	public ReportEndpoint Report { get; }

	public ApiClient(Tenant Tenant, string Authorization)
	{
		this.Tenant = Tenant;
		// The same value is stored here and placed in the header of DefaultBuilder.
		AccessToken = Authorization;
		// The HttpGet timeout set here covers every request of both senders, since they share this
		// one client.
		var httpClient = global::System.Net.Http.HttpClientFactory.Create();
		httpClient.Timeout = global::System.Threading.Timeouts.HttpGet;
		// Retry on HTTP status errors and retry on exceptions are layered over the raw send
		// through the shared client.
		DefaultSender = global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(httpClient, default(global::System.Net.Http.HttpCompletionOption?)).RetryOnHttpStatusErrors().RetryOnException();
		DocumentSender = global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(httpClient, default(global::System.Net.Http.HttpCompletionOption?)).RetryOnHttpStatusErrors().RetryOnException();
		DefaultBuilder = new global::System.Net.Http.HttpRequestMessageBuilder().HeaderAuthorization(Authorization).AcceptJson();
		AppSetting = new() { ApiClient = this };
		CalendarEntry = new() { ApiClient = this };
		Chat = new() { ApiClient = this };
		Client = new() { ApiClient = this };
		Contact = new() { ApiClient = this };
		ContactCustomFieldDefinition = new() { ApiClient = this };
		ContactCustomFieldValue = new() { ApiClient = this };
		Document = new() { ApiClient = this };
		Invoice = new() { ApiClient = this };
		Matter = new() { ApiClient = this };
		MatterCustomFieldDefinition = new() { ApiClient = this };
		Note = new() { ApiClient = this };
		TaskEntry = new() { ApiClient = this };
		Tag = new() { ApiClient = this };
		TrustAccount = new() { ApiClient = this };
		User = new() { ApiClient = this };
		Report = new() { ApiClient = this };
	}

	private async global::System.Threading.Tasks.Task<TJson> ValidateAsync<TJson>(TJson Input, bool? ThrowOnException) where TJson : ResponseJson
	{
		return await global::System.Threading.Tasks.Task.FromResult(Input);
	}

	internal async global::System.Threading.Tasks.Task<TJson> SendResponseAsync<TJson>(global::System.Net.Http.IHttpRequestMessageBuilder Message, global::System.Nullable<bool> ThrowOnException = default, global::System.Threading.CancellationToken Token = default)
	{
		// The whole body is read as a string and handed to the default configured serializer; this
		// method itself checks no status code.
		var responseFromServer = await (await DefaultSender.SendAsync(Message, Token).DefaultAwait()).Content.ReadAsStringAsync(Token).DefaultAwait();
		return ConfiguredJsonSerializers.Default.Deserialize<TJson>(responseFromServer);
	}

	internal global::System.Threading.Tasks.Task<TJson> SendResponseAsync<TJson>(global::System.Net.Http.HttpMethod Method, string Fragment, global::System.Object Content = default, global::System.Nullable<bool> ThrowOnException = default, global::System.Threading.CancellationToken Token = default)
	{
		// The URL is the tenant base from ShardUri, then a.bo.adt(), then Fragment, so a fragment
		// such as "/x" ends up after a.bo.adt().
		var url = ShardUri(a.bo.adt() + Fragment);
		// If CustomContent yields an ExpandoObject for Content, that is sent; when it yields null,
		// the original Content is serialized as is.
		var payload = global::System.Data.CustomContent.GetContent<global::System.Dynamic.ExpandoObject>(Content) ?? Content;
		var request = DefaultBuilder.HttpMethod(Method).Uri(url).JsonContent(payload);
		return this.SendResponseAsync<TJson>(request, ThrowOnException, Token);
	}

	protected string ShardUri(string Fragment) => $"""https://api{Tenant.HostName}/api/v1/{Tenant.Install}{Fragment}""";

	/// <summary>
	/// Report items link through Matter_MatterLinkId rather than their own id; any other type, null
	/// included, yields a.bo.ady().
	/// </summary>
	public string GetViewUrl(object Input)
	{
		return Input switch
		{
			ContactJson Json => GetViewUrl_ContactId(Json.Id),
			MatterJson Json => GetViewUrl_MatterId(Json.Id),
			MatterReportItem Json => GetViewUrl_MatterId(Json.Matter_MatterLinkId),
			UserJson Json => ShardUri($"""/users/{Json.Id}/"""),
			_ => a.bo.ady(),
		};
	}

	protected string GetViewUrl_ContactId(long Id)
	{
		return ShardUri($"""/#/contacts/{Id}""");
	}

	protected string GetViewUrl_MatterId(long Id)
	{
		return ShardUri($"""/#/matters/{Id}/details""");
	}
}
