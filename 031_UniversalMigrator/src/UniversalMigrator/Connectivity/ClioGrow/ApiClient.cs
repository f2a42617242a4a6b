/*
 * Connects to one shard of the web API through a session-cookie token. Every endpoint object holds
 * a back-reference to this client and shares its sender and request builders.
 * FromSessionTokenAsync first probes the token by fetching the current user with a sender that
 * does not retry. Only if that succeeds does it build the client callers use, which has a
 * rate-limited, retrying sender; otherwise it returns null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ClioGrow;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }
	public ApiClientToken AccessToken { get; }

	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	/// <summary>
	/// Requests built from this carry the token's cookie dictionary, while UnauthenticatedBuilder
	/// is the plain default with no cookie.
	/// </summary>
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

	public AppointmentTypeUserEndpoint AppointmentTypeUser { get; }
	public ContactEndpoint Contact { get; }
	public ContactStatusEndpoint ContactStatus { get; }
	public CustomFieldDefinitionEndpoint CustomFieldDefinition { get; }
	public MatterEndpoint Matter { get; }
	public MatterLocationEndpoint MatterLocation { get; }
	public MatterStageEndpoint MatterStage { get; }
	public MatterTypeEndpoint MatterType { get; }
	public ReferralSourceEndpoint ReferralSource { get; }
	public TagEndpoint Tag { get; }
	public UserEndpoint User { get; }

	public GenericDocumentFileEndpoint GenericDocumentFile { get; }
	public SignableDocumentFileEndpoint SignableDocumentFile { get; }
	public IntakeDocumentFileEndpoint IntakeDocumentFile { get; }

	/// <summary>
	/// Timeline endpoints are created fresh on each call and scoped to one parent id. They are not
	/// in Endpoints, so GetEndpoint never returns them.
	/// </summary>
	public ContactTimelineEntryEndpoint TimelineEntry(SlugJson<ContactJson> ContactId) => new() { ApiClient = this, ParentId = ContactId };
	public MatterTimelineEntryEndpoint TimelineEntry(SlugJson<MatterJson> MatterId) => new() { ApiClient = this, ParentId = MatterId };

	protected ImmutableArray<object> Endpoints { get; }

	public ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
	{
		this.Shard = Shard;
		this.AccessToken = AccessToken;

		DefaultSender = Sender;
		AuthenticatedBuilder = HttpRequestMessageBuilders.Default.Cookie(AccessToken.ToCookieDictionary());
		UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

		AppointmentTypeUser = new() { ApiClient = this };
		Contact = new() { ApiClient = this };
		ContactStatus = new() { ApiClient = this };
		CustomFieldDefinition = new() { ApiClient = this };
		Matter = new() { ApiClient = this };
		MatterLocation = new() { ApiClient = this };
		MatterStage = new() { ApiClient = this };
		MatterType = new() { ApiClient = this };
		ReferralSource = new() { ApiClient = this };
		Tag = new() { ApiClient = this };
		User = new() { ApiClient = this };

		GenericDocumentFile = new() { ApiClient = this };
		SignableDocumentFile = new() { ApiClient = this };
		IntakeDocumentFile = new() { ApiClient = this };

		// This list exists so GetEndpoint can find an endpoint by its record type. A new endpoint
		// property must be added here too, or GetEndpoint cannot see it.
		Endpoints = [
			AppointmentTypeUser,
			Contact,
			ContactStatus,
			CustomFieldDefinition,
			Matter,
			MatterLocation,
			MatterStage,
			MatterType,
			ReferralSource,
			Tag,
			User,
			GenericDocumentFile,
			SignableDocumentFile,
			IntakeDocumentFile
			];
	}

	/// <summary>
	/// Returns the first listed endpoint of type Endpoint&lt;TJson&gt;. If none matches,
	/// FirstOrDefault yields null despite the non-nullable return type.
	/// </summary>
	public Endpoint<TJson> GetEndpoint<TJson>() where TJson : DisplayRecord => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault()!;

	private static ApiClient? FromSessionToken(Shard? Shard, ApiClientToken? ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
	{
		ApiClient? ret = null;
		// Both a shard and a non-blank session cookie are required; otherwise the result is null.
		if (Shard is not null && ApiToken?.SessionCookie.IsNotBlank() is true) ret = new ApiClient(Shard, ApiToken, Sender);

		return ret;
	}

	public static async Task<ApiClient?> FromSessionTokenAsync(Shard Shard, ApiClientToken AccessToken, CancellationToken Token)
	{
		ApiClient? ret = null;
		try
		{
			// A null client from FromSessionToken makes the .User access throw, and the catch
			// below turns that into a null result. A rejected token fails once rather than being
			// retried.
			await FromSessionToken(Shard, AccessToken, FailFastSender()).User.GetCurrentUserAsync(Token).DefaultAwait();
			ret = FromSessionToken(Shard, AccessToken, ReliableSender());
		}
		catch (Exception e) { e.Ignore(); }

		return ret;
	}

	/// <summary>
	/// Allows at most 19 requests per one-second window, then retries on HTTP status errors and on
	/// thrown exceptions.
	/// </summary>
	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> ReliableSender() => HttpRequestMessageSenders
		.SendUsingHttpClient()
		.FixedWindowRateLimit(
		Limit: 19,
		Window: TimeSpans.OneSecond,
		Queue: null)
		.RetryOnHttpStatusErrors()
		.RetryOnException();

	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FailFastSender() => HttpRequestMessageSenders.SendUsingHttpClient();

	/// <summary>
	/// Settings-type records map to fixed settings pages on the shard's web host. Matters and
	/// timeline entries use their own PathName, and contacts and documents use their slug or id.
	/// Any other input, null included, gives "N/A".
	/// </summary>
	public string GetViewUrl(object? Input) => Input switch
	{
		MatterTypeJson => Shard.WebHost.AbsoluteUri("settings/case_types"),
		CustomFieldDefinitionJson or MatterStageJson => Shard.WebHost.AbsoluteUri("settings/case_types"),
		ContactStatusJson or ReferralSourceJson or TagJson => Shard.WebHost.AbsoluteUri("settings/firm"),
		UserJson => Shard.WebHost.AbsoluteUri("settings/users"),
		NoteTimelineEntryJson x => Shard.WebHost.AbsoluteUri(x.PathName),
		TaskTimelineEntryJson x => Shard.WebHost.AbsoluteUri(x.PathName),
		MatterJson x => Shard.WebHost.AbsoluteUri(x.PathName),
		ContactJson x => Shard.WebHost.AbsoluteUri("contacts/" + x.Slug),
		IntakeDocumentFileJson x => Shard.WebHost.AbsoluteUri($"settings/intake_form/records/{x.Id}"),
		SignableDocumentFileJson x => Shard.WebHost.AbsoluteUri($"activity_docs/{x.Id}"),
		_ => "N/A"
	};
}
