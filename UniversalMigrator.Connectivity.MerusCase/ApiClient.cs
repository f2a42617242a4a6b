/*
 * Builds clients for one shard of the service that send a browser session's cookies. Each static
 * factory first checks the session with a sender that does not retry, by asking for the current
 * user. Only when that user has a positive id does it build the client it returns, whose sender
 * retries on HTTP status errors and on exceptions. The two clients share one handler and so one
 * cookie container. Every endpoint holds the client and sends through its sender and request
 * builder, so all requests carry the session's user agent and ask for JSON.
 */
using System.Net;

namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// Client of one shard, signed in with a browser session; build it only through the static
/// factories, which give null when the session does not sign in.
/// </summary>
public class ApiClient : DisplayClass
{
	public Shard Shard { get; }

	public SessionApiClientToken AccessToken { get; }

	/// <summary>
	/// Every endpoint request goes through this sender by way of SendAsync; in a client the
	/// factories return, it retries on HTTP status errors and on exceptions.
	/// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }

	/// <summary>
	/// The base of each request: it carries the session's user agent and asks for JSON, and
	/// endpoints add the method and URI to it.
	/// </summary>
	internal IHttpRequestMessageBuilder Builder { get; }

	public UserItemEndpoint UserItem { get; }
	public ItemEndpoint<MatterItemJson> MatterItem { get; }
	public ItemEndpoint<TaskEntryItemJson> TaskEntryItem { get; }
	public ItemEndpoint<CalendarEntryItemJson> CalendarEntryItem { get; }
	public ItemEndpoint<CalendarEntryCategoryItemJson> CalendarEntryCategoryItem { get; }
	public ItemEndpoint<ContactItemJson> ContactItem { get; }
	public CommunicationItemEndpoint CommunicationItem { get; }
	public DownloadEndpoint DocumentDownload { get; }
	public DownloadEndpoint InvoiceDownload { get; }

	/// <summary>
	/// The lists that need no parent; <see cref="GetList{TJson}"/> finds them by record type.
	/// </summary>
	protected ImmutableArray<Endpoint> Lists { get; }

	/// <summary>
	/// Private, so a client only comes from the factories below, and each one they return has
	/// passed the current-user check.
	/// </summary>
	private ApiClient(Shard Shard, SessionApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
	{
		this.Shard = Shard;
		this.AccessToken = AccessToken;
		this.Sender = Sender;
		Builder = HttpRequestMessageBuilders.Default
			.UserAgent(AccessToken.UserAgent)
			.AcceptJson();

		UserItem = new() { ApiClient = this, Path = ApiPaths.UserItem };
		MatterItem = new() { ApiClient = this, Path = ApiPaths.MatterItem };
		TaskEntryItem = new() { ApiClient = this, Path = ApiPaths.TaskEntryItem };
		CalendarEntryItem = new() { ApiClient = this, Path = ApiPaths.CalendarEntryItem };
		CalendarEntryCategoryItem = new() { ApiClient = this, Path = ApiPaths.CalendarEntryCategoryItem };
		ContactItem = new() { ApiClient = this, Path = ApiPaths.ContactItem };
		CommunicationItem = new() { ApiClient = this, Path = ApiPaths.CommunicationItem };
		DocumentDownload = new() { ApiClient = this, Path = ApiPaths.DocumentDownload };
		InvoiceDownload = new() { ApiClient = this, Path = ApiPaths.InvoiceDownload };

		// GetList takes the first entry whose record type matches, so a second list of the same
		// record type here would never be returned.
		Lists =
		[
			new ListEndpoint<ActivityTypeListJson> { ApiClient = this, Path = ApiPaths.ActivityTypeList },
			new ListEndpoint<CalendarEntryCategoryListJson> { ApiClient = this, Path = ApiPaths.CalendarEntryCategoryList },
			new ListEndpoint<CalendarEntryListJson> { ApiClient = this, Path = ApiPaths.CalendarEntryList },
			new ListEndpoint<CompanyListJson> { ApiClient = this, Path = ApiPaths.CompanyList },
			new ListEndpoint<CompanySyncJson> { ApiClient = this, Path = ApiPaths.CompanySync },
			new ListEndpoint<CourtJson> { ApiClient = this, Path = ApiPaths.Court },
			new ListEndpoint<EmailAccountListJson> { ApiClient = this, Path = ApiPaths.EmailAccountList },
			new ListEndpoint<InvoiceSyncJson> { ApiClient = this, Path = ApiPaths.InvoiceSync },
			new ListEndpoint<MatterCustomFieldDefinitionJson> { ApiClient = this, Path = ApiPaths.MatterCustomFieldDefinition },
			new ListEndpoint<MatterListJson> { ApiClient = this, Path = ApiPaths.MatterList },
			new ListEndpoint<MatterStageListJson> { ApiClient = this, Path = ApiPaths.MatterStageList },
			new ListEndpoint<PartyGroupListJson> { ApiClient = this, Path = ApiPaths.PartyGroupList },
			new ListEndpoint<PeopleTypeListJson> { ApiClient = this, Path = ApiPaths.PeopleTypeList },
			new ListEndpoint<PersonListJson> { ApiClient = this, Path = ApiPaths.PersonList },
			new ListEndpoint<PersonSyncJson> { ApiClient = this, Path = ApiPaths.PersonSync },
			new ListEndpoint<PracticeAreaListJson> { ApiClient = this, Path = ApiPaths.PracticeAreaList },
			new ListEndpoint<TaskEntryListJson> { ApiClient = this, Path = ApiPaths.TaskEntryList },
			new ListEndpoint<UserListJson> { ApiClient = this, Path = ApiPaths.UserList },
		];
	}

	internal Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Request, CancellationToken Token)
		=> Sender.SendAsync(Request, Token);

	/// <summary>
	/// The list of a record type that needs no parent; null when the service has none.
	/// </summary>
	public ListEndpoint<TJson>? GetList<TJson>() where TJson : class
		=> Lists.OfType<ListEndpoint<TJson>>().FirstOrDefault();

	/// <summary>
	/// The path of a list under a parent is the list's path, a slash and the parent id: path P and
	/// parent 42 give P/42. A new endpoint is built on each call; Stamp, when given, is applied to
	/// each record it reads.
	/// </summary>
	private ListEndpoint<TJson> ListOf<TJson>(string Path, long ParentId, Func<TJson, TJson>? Stamp = null) where TJson : class
		=> new() { ApiClient = this, Path = $"{Path}/{ParentId}", Stamp = Stamp };

	/// <summary>
	/// Each activity is stamped with the matter id it was read under, so the record carries its
	/// matter.
	/// </summary>
	public ListEndpoint<ActivityListJson> ActivityList(long MatterId)
		=> ListOf<ActivityListJson>(ApiPaths.ActivityList, MatterId, x => x with { From_Matter_Id = MatterId });

	public ListEndpoint<CommunicationListJson> CommunicationList(long EmailAccountId)
		=> ListOf<CommunicationListJson>(ApiPaths.CommunicationList, EmailAccountId);

	public ListEndpoint<DamageListJson> DamageList(long MatterId)
		=> ListOf<DamageListJson>(ApiPaths.DamageList, MatterId);

	public ListEndpoint<GeneralIncidentListJson> GeneralIncidentList(long MatterId)
		=> ListOf<GeneralIncidentListJson>(ApiPaths.GeneralIncidentList, MatterId);

	public ListEndpoint<InjuryListJson> InjuryList(long MatterId)
		=> ListOf<InjuryListJson>(ApiPaths.InjuryList, MatterId);

	public ListEndpoint<LedgerEntryListJson> LedgerEntryList(long MatterId)
		=> ListOf<LedgerEntryListJson>(ApiPaths.LedgerEntryList, MatterId);

	public ListEndpoint<MatterCustomFieldValueJson> MatterCustomFieldValueList(long MatterId)
		=> ListOf<MatterCustomFieldValueJson>(ApiPaths.MatterCustomFieldValueList, MatterId);

	/// <summary>
	/// As with activities, each participating contact is stamped with the matter it was listed
	/// under.
	/// </summary>
	public ListEndpoint<MatterParticipatingContactListJson> MatterParticipatingContactList(long MatterId)
		=> ListOf<MatterParticipatingContactListJson>(ApiPaths.MatterParticipatingContactList, MatterId, x => x with { MatterId = MatterId });

	public ListEndpoint<SettlementListJson> SettlementList(long MatterId)
		=> ListOf<SettlementListJson>(ApiPaths.SettlementList, MatterId);

	public ListEndpoint<VehicleAccidentListJson> VehicleAccidentList(long MatterId)
		=> ListOf<VehicleAccidentListJson>(ApiPaths.VehicleAccidentList, MatterId);

	public ContactSearchEndpoint ContactSearch(string Parameters)
		=> new() { ApiClient = this, Path = ApiPaths.ContactSearch, Parameters = Parameters };

	/// <summary>
	/// Where a record is shown in the service's pages; empty for records that have no page.
	/// </summary>
	public string GetViewUrl(object Input) => Input switch
	{
		UserListJson x => ViewUri(ViewPaths.User, x.Id),
		MatterItemJson x => ViewUri(ViewPaths.Matter, x.Id),
		MatterCustomFieldValueJson x => ViewUri(ViewPaths.Matter, x.Case_File_Id),
		TaskEntryItemJsonData x => ViewUri(ViewPaths.TaskEntry, x.Id),
		_ => string.Empty,
	};

	/// <summary>
	/// The id follows the path after a slash, resolved against the shard's host: path P and id 7
	/// give P/7. A null id leaves nothing after the slash.
	/// </summary>
	private string ViewUri(string Path, long? Id) => Shard.Host.AbsoluteUri($"{Path}/{Id}");

	/// <summary>
	/// A client over the cookies of a container; null unless the service names the signed-in user.
	/// </summary>
	public static async Task<ApiClient> FromApiClientTokenAsync(Shard Shard, SessionApiClientToken ApiToken, CookieContainer Container, CancellationToken Token = default)
	{
		ApiClient? ret = null;
		// A null shard or token skips the check, and no client is built.
		if (Shard is not null && ApiToken is not null)
		{
			// Built once for both clients. Each HttpClient is made with disposeHandler false, so
			// disposing either one leaves the shared handler and its cookies to the other.
			var Handler = new SocketsHttpHandler { CookieContainer = Container, UseCookies = true };
			// The check runs without retries, so a session that is not signed in fails at once.
			var Quick = new ApiClient(Shard, ApiToken, HttpRequestMessageSenders.SendUsingHttpClient(new HttpClient(Handler, false)));
			try
			{
				// Only a user with an id above zero counts as signed in. A missing user, or an id
				// of zero or below, leaves no client.
				if (await Quick.UserItem.GetCurrentUserAsync(Token).DefaultAwait() is { User.Id: > 0 })
				{
					// The same handler is reused, so cookies the service set during the check
					// carry over to the lasting client.
					ret = new ApiClient(Shard, ApiToken, HttpRequestMessageSenders
						.SendUsingHttpClient(new HttpClient(Handler, false))
						.RetryOnHttpStatusErrors()
						.RetryOnException());
				}
			}
			catch (Exception ex)
			{
				// GetJsonAsync throws on a reply that is not a success. That, a network failure or
				// a reply that will not deserialize all end here, and no client is built.
				ex.Ignore();
			}
		}
		return ret!;
	}

	/// <summary>
	/// The token's cookies are placed in a new container for the shard's host, and the same
	/// current-user check then decides.
	/// </summary>
	public static Task<ApiClient> FromSessionTokenAsync(Shard Shard, SessionApiClientToken ApiToken, CancellationToken Token = default)
		=> FromApiClientTokenAsync(Shard, ApiToken, ApiToken.ToCookieContainer(Shard), Token);

	/// <summary>
	/// Signs in with the sign-in form; null when the reply sets no session cookie.
	/// </summary>
	public static async Task<ApiClient> FromUserAsync(Shard Shard, string? UserName, string? Password, CancellationToken Token = default)
	{
		ApiClient? ret = null;
		try
		{
			var Container = new CookieContainer();
			// The container is kept apart from the handler. After this HttpClient is disposed, the
			// cookies the reply set can still be read, and they are handed on to the checking
			// client.
			using var Client = new HttpClient(new SocketsHttpHandler { CookieContainer = Container, UseCookies = true });
			var Request = HttpRequestMessageBuilders.Default
				.HttpPost()
				.Uri(Shard.Host.AbsoluteUri(ApiPaths.Login))
				.FormContent((LoginFormKeys.UserName, UserName.EmptyIfNull()), (LoginFormKeys.Password, Password.EmptyIfNull()));
			// The reply's status is never checked; what decides is whether the reply left a
			// non-blank session cookie for the shard's host.
			using var Response = await HttpRequestMessageSenders.SendUsingHttpClient(Client).SendAsync(Request, Token).DefaultAwait();
			// When the reply sets no session cookie, no client is built and nothing more is sent.
			if (SessionApiClientTokens.FromCookieContainer(Shard, Container) is { } Session)
				ret = await FromApiClientTokenAsync(Shard, Session, Container, Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			// A failed post, like a failed check, leaves no client.
			ex.Ignore();
		}
		return ret!;
	}

	/// <summary>
	/// Adds the shard's host name to what the debugger shows for the client.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Shard.HostName);
}
