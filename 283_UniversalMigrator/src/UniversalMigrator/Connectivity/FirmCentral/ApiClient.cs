/*
 * Builds a client for the FirmCentral web API from a session token made of one header value and
 * three cookies. FromAccessTokenAsync first builds a probe client whose sender never retries and
 * checks the token by asking for the current user. Only if that succeeds does it build the
 * returned client, whose default sender retries. Requests follow one path: a relative URI goes
 * through AbsoluteUri, becomes a GET builder carrying the token header, is sent through
 * DefaultHttpClient, and its body is read as a string and, for JSON calls, deserialized inside a
 * Retry action. ApiClientTokens assembles the token from login HTML and response cookies.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RelatedContactsResponseJson = UniversalMigrator.Connectivity.FirmCentral.Matters.Contacts.RelatedContactsResponseJson;
using RelatedContactJson = UniversalMigrator.Connectivity.FirmCentral.Matters.Contacts.RelatedContactJson;
using NoteResponseJson = UniversalMigrator.Connectivity.FirmCentral.Matters.Note.NoteResponseJson;
using System.Threading;
using StringComparer = System.StringComparer;
using KeyValuePair = System.Collections.Generic.KeyValuePair<string, string>;

namespace UniversalMigrator.Connectivity.FirmCentral
{
	/// <summary>
	/// Provides access to the FirmCentral API.
	/// </summary>
	public partial class ApiClient : DisplayClass
	{
		/// <param name="Shard">The FirmCentral shard (host name) to which this client is to connect.</param>
		/// <param name="AccessToken">The access token (set of cookies) permitting this client to access the API.</param>
		/// <param name="HttpClient">The HTTP client, configured with an appropriately named set of cookies.</param>
		public ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpClient
			, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpClient_NoRetry
			, IHttpRequestMessageBuilder HttpRequestBuilder)
		{
			this.Shard = Shard;
			this.AccessToken = AccessToken;
			DefaultHttpClient = HttpClient;
			NoRetryHttpClient = HttpClient_NoRetry;
			this.HttpRequestBuilder = HttpRequestBuilder;
			// Each endpoint object receives a back-reference to this client, so all of them share
			// its shard, token, senders and request builder.
			Documents = new() { ApiClient = this };
			Folders = new() { ApiClient = this };
			Users = new() { ApiClient = this };
			Features = new() { ApiClient = this };
			TimeActivityCategories = new() { ApiClient = this };
			ExpenseActivityCategories = new() { ApiClient = this };
			TimeActivities = new() { ApiClient = this };
			ExpenseActivities = new() { ApiClient = this };
			CalendarEntries = new() { ApiClient = this };
			ClientAccountTypes = new() { ApiClient = this };
			BankAccounts = new() { ApiClient = this };
			GeneralLedgerAccounts = new() { ApiClient = this };
			ContactCustomFieldDefinitions = new() { ApiClient = this };
			Contacts = new() { ApiClient = this };
			ContactGroups = new() { ApiClient = this };
			ContactRoles = new() { ApiClient = this };
			MatterCustomFieldDefinitions = new() { ApiClient = this };
			Matters = new() { ApiClient = this };
			TaskEntries = new() { ApiClient = this };
			TextSnippets = new() { ApiClient = this };
			TrustAccounts = new() { ApiClient = this };
			Invoices = new() { ApiClient = this };
			ApInvoices = new() { ApiClient = this };
			ApPayments = new() { ApiClient = this };
			GeneralLedgers = new() { ApiClient = this };
			// The service's override calls KeepAliveAsync on this client, which fetches the start
			// page and discards the body.
			KeepAliveService = new ApiClientKeepAliveService(this);
		}

		/// <summary>
		/// The FirmCentral shard (host name) to which this client is going to connect.
		/// </summary>
		public Shard Shard { get; }

		/// <summary>
		/// The access token (set of cookies) permitting this client to access the API.
		/// </summary>
		public ApiClientToken AccessToken { get; }

		protected const int Start_Index = 0;

		protected const int Result_Per_Page = 100;

		private const string XCobaltPcid = "X-Cobalt-Pcid";

		/// <summary>
		/// Every request shown here goes through this sender. In a client from
		/// FromSessionToken_Reliable it retries on HTTP status errors and exceptions; in the probe
		/// client it is the plain sender.
		/// </summary>
		internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultHttpClient { get; }

		/// <summary>
		/// In both factory paths this is the plain sender without retry wrappers.
		/// </summary>
		internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> NoRetryHttpClient { get; }
		
		internal IHttpRequestMessageBuilder HttpRequestBuilder { get; }

		private ApiClientKeepAliveService KeepAliveService { get; }

		public DocumentEndpoint Documents { get; }

		public FolderEndpoint Folders { get; }

		public UserEndpoint Users { get; }

		public FeatureEndpoint Features { get; }

		public TimeActivityCategoryEndpoint TimeActivityCategories { get; }

		public TimeActivityEndpoint TimeActivities { get; }

		public ExpenseActivityCategoryEndpoint ExpenseActivityCategories { get; }

		public ExpenseActivityEndpoint ExpenseActivities { get; }

		public CalendarEntryEndpoint CalendarEntries { get; }

		public ClientAccountTypeEndpoint ClientAccountTypes { get; }

		public BankAccountEndpoint BankAccounts { get; }

		public GeneralLedgerAccountEndpoint GeneralLedgerAccounts { get; }

		public ContactCustomFieldDefinitionEndpoint ContactCustomFieldDefinitions { get; }
		
		public ContactEndpoint Contacts { get; }

		public ContactGroupEndpoint ContactGroups { get; }

		public ContactRoleEndpoint ContactRoles { get; }

		public MatterCustomFieldDefinitionEndpoint MatterCustomFieldDefinitions { get; }

		public MatterEndpoint Matters { get; }

		public TaskEntryEndpoint TaskEntries { get; }

		public TextSnippetEndpoint TextSnippets { get; }

		public TrustAccountEndpoint TrustAccounts { get; }

		public InvoiceEndpoint Invoices { get; }

		public ApInvoiceEndpoint ApInvoices { get; }
		
		public ApPaymentEndpoint ApPayments { get; }

		public GeneralLedgerEndpoint GeneralLedgers { get; }
		
		/// <summary>
		/// Cache of page IDs.
		/// </summary>
		protected ConcurrentDictionary<string, string> PageIdCache { get; private set; } = new();


		/// <summary>
		/// Keeps FirmCentral session alive by issuing an API call.
		/// </summary>
		public async Task KeepAliveAsync(CancellationToken Token = default) => 
			(await GetStringAsync(ApiClientNomenclature.FirmCentralApi.Startpage_Uri, Token)).Ignore();
		
		
		/// <summary>
		/// Joins the three parts by plain concatenation and adds no separator, so any separator
		/// must already sit at the end of HostName or the start of Uri.
		/// </summary>
		internal string AbsoluteUri(string Uri) => (
			ApiClientAnagram.FirmCentralApi.BaseAddress + Shard.HostName + Uri);


		/// <summary>
		/// Given an API response, finds the PageID.
		/// </summary>
		/// <param name="html">HTML page from the API.</param>
		/// <returns>PageID found in the HTML.</returns>
		public static string ExtractPageId(string html)
		{
			// Starts as FirmCentralApiInfo.EmptyString, so a page without a match yields that
			// value rather than null.
			var pageId = FirmCentralApiInfo.EmptyString;
			var match = GetPageIdRegex.Match(html);

			// Group 1 is the regex's single capture, the identifier itself.
			if (match.Success && match.Groups is { Count: >= 2 })
			{
				pageId = match.Groups[1].Value;
			}

			return pageId;
		}
		
		/// <summary>
		/// Always sends the contact header set, which holds the CobaltAjaxToken value from
		/// AccessToken; session cookies travel through the HttpClient's cookie container instead.
		/// </summary>
		internal async Task<string?> GetStringAsync(string RelativeUri, CancellationToken Token = default)
		{
			var Uri = AbsoluteUri(RelativeUri);

			var headers = await CreateContactHeadersAsync();

			// The nested static calls read inside out: start a GET, set the absolute URI, then
			// attach the headers.
			var request = HttpRequestMessageBuilderExtensions.MessageHeaders(HttpRequestMessageBuilderExtensions.Uri(HttpRequestMessageBuilderExtensions.HttpGet(HttpRequestBuilder), Uri), headers);
			
			var result = await GetStringAsync(request, Token);
			
			return result;
		}
		
		internal async Task<string?> GetStringAsync(IHttpRequestMessageBuilder Request, CancellationToken Token = default)
		{
			// The status code is not inspected here: whatever body the sender's response carries
			// is returned, or null when Content is null.
			var result = await DefaultHttpClient.SendAsync(Request, Token);
			
			string? str = null;
			
			if (result.Content is { } content)
			{
				str = await content.ReadAsStringAsync(Token);
			}

			return str;
		}
		
		internal async Task<TJson?> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Request, CancellationToken Token = default) =>
			await Retry.WithActionAsync(async x =>
					{
						// Each attempt resends the same request builder and rereads the body,
						// using the per-attempt token x that InvokeAsync passes in.
						var str = await GetStringAsync(Request, x);
						
						var result = ConfiguredJsonSerializers.Default.Deserialize<TJson>(str);
						
						return result;
					})
				.DefaultIsNull()
				.InvokeAsync(Token);
		

		/// <summary>
		/// Uses the contact header set. The matter variant below differs only in which header
		/// factory it calls.
		/// </summary>
		internal async Task<TJson?> GetJsonFromContactsAsync<TJson>(string RelativeUri, CancellationToken Token)
		{
			var headers = await CreateContactHeadersAsync();
			
			var result = await GetJsonAsync<TJson>(headers, RelativeUri, Token);
			
			return result;
		}
		
		internal async Task<TJson?> GetJsonFromMattersAsync<TJson>(string RelativeUri, CancellationToken Token)
		{
			var headers = await CreateMatterHeadersAsync();
			
			var result = await GetJsonAsync<TJson>(headers, RelativeUri, Token);
			
			return result;
		}

		/// <summary>
		/// Shared by the contact and matter variants: it resolves the absolute URI, builds a GET
		/// with the given headers and hands off to the retrying JSON read.
		/// </summary>
		internal async Task<TJson?> GetJsonAsync<TJson>(IDictionary<string,string> Headers, string RelativeUri, CancellationToken Token)
		{
			var Uri = AbsoluteUri(RelativeUri);
			
			var request = HttpRequestMessageBuilderExtensions.MessageHeaders(HttpRequestMessageBuilderExtensions.Uri(HttpRequestMessageBuilderExtensions.HttpGet(HttpRequestBuilder), Uri), Headers);
			
			var result = await GetJsonAsync<TJson>(request, Token);
			
			return result;
		}

		public Task<NoteResponseJson?> NotesByMatterAsync(string Id, CancellationToken Token = default)
		{
			const string format = ResourceNames.Notes_ResourceByMatterFormat;

			// The matter Id is appended directly to the format constant. For example, Id "42"
			// gives the format string followed by 42.
			var RelativeUri = (format + Id);

			return GetJsonFromMattersAsync<NoteResponseJson>(RelativeUri, Token);
		}

		public Task<IDictionary<string, string>> CreateContactHeadersAsync() => CreateHeadersAsync(FirmCentralApiInfo.ContactApiAddress);

		public Task<IDictionary<string, string>> CreateMatterHeadersAsync() => CreateHeadersAsync(FirmCentralApiInfo.MatterApiAddress);

		public async Task<IDictionary<string, string>> CreateHeadersAsync(string path)
		{
			// Returns a new case-insensitive dictionary holding just the CobaltAjaxToken header
			// from AccessToken, built from the token alone.
			var token = AccessToken.ToHeaderDictionary();
			
			return token;
		}

		/// <summary>
		/// Captures the quoted value of a "PageEventIdentifier" property. The value may contain no
		/// spaces or quotes, and a comma must follow it. For example, "PageEventIdentifier" :
		/// "abc123", yields abc123, but the same property followed by a closing brace does not
		/// match.
		/// </summary>
		[GeneratedRegex("\"PageEventIdentifier\"\\s*:\\s*\"([^ \"]+)\"\\s*,")]
		private static partial Regex GetPageIdRegex { get; }

		public static async Task<ApiClient?> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
		{
			ApiClient? ret = null;

			var Success = false;

			// Null arguments skip validation entirely, and the method returns null.
			var validated = Shard != null
				&& ApiToken != null;

			if (validated)
			{
				try
				{
					// The probe client uses the plain sender for both roles, so a bad token fails
					// on the first response rather than after retries.
					var client = FromSessionToken_Fast(Shard!, ApiToken!);

					if (client != null)
					{
						var PrismGuid = (await client!.Users.GetCurrentUserAsync(Token))?.PrismGuid;

						// A non-blank PrismGuid on the current user is the only thing that counts
						// as a valid session.
						if (PrismGuid != null && PrismGuid.IsNotBlank()) 
							Success = true;
					}
				}
				catch (Exception ex)
				{
					// Any exception during the probe is swallowed, leaving Success false so the
					// method returns null.
					ex.Ignore();
				}

				if (Success)
				{
					// Builds a fresh HttpClient and cookie container rather than reusing the probe
					// client.
					ret = FromSessionToken_Reliable(Shard!, ApiToken!);
				}
			}

			return ret;
		}

		private static void CreateHttpMessageSender(HttpClient HttpClient
			, out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Reliable
			, out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Fast)
		{
			// Both senders wrap the same HttpClient, so they share its cookie container and its
			// connection handler.
			Fast = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);
			
			// Wraps status-error retry first and exception retry outside it.
			Reliable = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient).RetryOnHttpStatusErrors().RetryOnException();
		}
		
		private static ApiClient? FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
		{
			var httpClient = CreateHttpClient(Shard, ApiToken);
			
			// The reliable sender is discarded, and the plain one fills both the default and
			// no-retry roles.
			CreateHttpMessageSender(httpClient, out _, out var @default);
			
			var result = FromSessionToken(Shard, ApiToken, @default, @default);
			
			return result;
		}

		private static ApiClient? FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken)
		{
			var httpClient = CreateHttpClient(Shard, ApiToken);

			// The retrying sender becomes DefaultHttpClient and the plain one becomes
			// NoRetryHttpClient.
			CreateHttpMessageSender(httpClient, out var reliable, out var @default);
			
			var result = FromSessionToken(Shard, ApiToken, reliable, @default);
			
			return result;
		}
		
		private static HttpClient CreateHttpClient(Shard Shard, ApiClientToken ApiToken)
		{
			var cookieContainer = new System.Net.CookieContainer();

			// Each of the token's three cookies is scoped to the shard host and HomeRelativeUri
			// path, so the handler sends them only on requests matching that domain and path.
			foreach (var (site, session) in ApiToken.ToCookieDictionary())
			{
				var cookie = new System.Net.Cookie { Name = site, Value = session, Domain = Shard.HostName, Path = ApiClientAnagram.FirmCentralApi.HomeRelativeUri };
				
				cookieContainer.Add(cookie);
			}

			var result = HttpClientFactory.Create(new SocketsHttpHandler { CookieContainer = cookieContainer });

			return result;
		}

		private static ApiClient? FromSessionToken(
                                                    Shard Shard,
                                                    ApiClientToken ApiToken,
                                                    IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Default,
                                                    IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> NoRetry)
		{
			ApiClient? ret = null;

			var validated = Shard is not null && ApiToken is not null;

			// Every client built here uses HttpRequestMessageBuilders.Default as its request
			// builder.
			if (validated) ret = new(Shard!, ApiToken!, Default, NoRetry, HttpRequestMessageBuilders.Default);
			
			return ret;
		}
		
		/// <summary>
		/// Gets the IDs and relationships of contacts related to a matter.
		/// </summary>
		/// <returns>A list of related contacts.</returns>
		public async Task<ImmutableArray<RelatedContactJson>> ListContactRelationshipsAsync(string MatterId, CancellationToken Token = default)
		{
			const string format = ResourceNames.Matters_ResourceByMatterIdRelatedContactFormat;

			var RelativeUri = format + MatterId;

			var result = (await GetJsonFromMattersAsync<RelatedContactsResponseJson>(RelativeUri, Token))?.Contacts;
			
			// A null response or a null Contacts list both become an empty array, so callers never
			// receive null.
			return result ?? [];
		}
		
		/// <summary>
		/// Gets the IDs related users for a matter.
		/// </summary>
		/// <returns>A list of related users (originating attorney, responsible attorney, paralegal).</returns>
		public async Task<ImmutableArray<RelatedUserJson>> ListUserRelationshipsAsync(string MatterId, CancellationToken Token = default)
		{
			const string format = FirmCentralApiConstants.MatterRelatedUserApiAddress_Format;

			var RelativeUri = format + MatterId;

			var result = (await GetJsonFromMattersAsync<RelatedUserJsonContainer>(RelativeUri, Token))?.Participants;
			
			// As with contacts, a missing response or a null Participants list becomes an empty
			// array.
			return result ?? [];
		}
	}

	/// <summary>
	/// Keeps the session alive through the client's own KeepAliveAsync, which passes no
	/// cancellation token.
	/// </summary>
	internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
	{
		public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient)
		{
		}

		protected override async Task KeepAliveAsync(ApiClient ApiClient) => 
			await ApiClient.KeepAliveAsync();
	}

	/// <summary>
	/// Holds the four session values. CobaltAjaxToken is sent as a request header, and the other
	/// three are sent as cookies.
	/// </summary>
	public record ApiClientToken : DisplayRecord
	{
		public required string CobaltAjaxToken { get; init; }
		
		public required string Site { get; init; }
		
		public required string CoSessionToken { get; init; }
		
		public required string WebSessionId { get; init; }
		
		/// <summary>
		/// The debugger shows the token as valid whenever CobaltAjaxToken is non-blank; the three
		/// cookie values are not checked here.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
			base.GetDebuggerDisplayBuilder(Builder).Status.IsValid(new[] { CobaltAjaxToken }.Where(x => x.IsBlank()).IsEmpty());


		/// <summary>
		/// The key comes from ApiClientTokenNames, and the dictionary compares keys
		/// case-insensitively.
		/// </summary>
		public IDictionary<string, string> ToHeaderDictionary() => new Dictionary<string,string>(StringComparer.InvariantCultureIgnoreCase)
		{
			{ApiClientTokenNames.CobaltAjaxToken, CobaltAjaxToken},
		};
		
		/// <summary>
		/// The cookie names come from ApiClientTokenNames; the Site property maps to the cookie
		/// named AJC.
		/// </summary>
		public IDictionary<string, string> ToCookieDictionary() => new Dictionary<string,string>(StringComparer.InvariantCultureIgnoreCase)
		{
			{ApiClientTokenNames.Site, Site},
			{ApiClientTokenNames.CoSessionToken, CoSessionToken},
			{ApiClientTokenNames.WebSessionId, WebSessionId},
		};
	}

	public static class ApiClientTokens
	{
		/// <summary>
		/// Returns a token only when all four values are non-blank; otherwise it returns null. A
		/// null Cookies sequence is treated as empty.
		/// </summary>
		public static ApiClientToken? From(string Html, IEnumerable<KeyValuePair>? Cookies)
		{
			ApiClientToken? result = null;
			
			var CobaltAjaxToken = GetCobaltAjaxTokenFromHtml(Html);

			// Among cookies whose key equals the Site cookie name, Coalesce picks the value. The
			// two lines below do the same for the other cookies.
			var Site = (Cookies ?? []).Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Site)).Select(x => x.Value).Coalesce();
			
			var CoSessionToken = (Cookies ?? []).Where(x => x.Key.AsText().Equals(ApiClientTokenNames.CoSessionToken)).Select(x => x.Value).Coalesce();
			
			var WebSessionId = (Cookies ?? []).Where(x => x.Key.AsText().Equals(ApiClientTokenNames.WebSessionId)).Select(x => x.Value).Coalesce();

			if (CobaltAjaxToken.IsNotBlank() 
				&& Site.IsNotBlank() 
				&& CoSessionToken.IsNotBlank() 
				&& WebSessionId.IsNotBlank()) result = new()
			{
				CobaltAjaxToken = CobaltAjaxToken,
				Site = Site,
				CoSessionToken = CoSessionToken,
				WebSessionId = WebSessionId
			};
			
			return result;
		}
		
		/// <summary>
		/// Returns null for blank HTML, for no match, or for a blank capture, so a non-null result
		/// is never blank.
		/// </summary>
		public static string? GetCobaltAjaxTokenFromHtml(string Html)
		{
			string? matched = null;

			if(Html.IsNotBlank())
			{
				var result = FirmCentralApiInfo.EmptyString;
				
				// A new Regex is built from the pattern on each call; group 1 of its match holds
				// the token.
				var CobaltAjaxTokenGetter = new Regex(ApiClientNomenclature.FirmCentralApi.CobaltAjaxToken_FromHtml_Pattern);
				
				var CobaltAjaxTokenMatch = CobaltAjaxTokenGetter.Match(Html);

				if (CobaltAjaxTokenMatch.Success && CobaltAjaxTokenMatch.Groups is { Count: >= 2 })
				{
					result = CobaltAjaxTokenMatch.Groups[1].Value;
				}

				if (result.IsNotBlank())
				{
					matched = result;
				}
			}

			return matched;
		}
	}

	/// <summary>
	/// Headers and Cookies split these names the same way ApiClientToken splits them between
	/// ToHeaderDictionary and ToCookieDictionary.
	/// </summary>
	public static class ApiClientTokenNames
	{
		public static string CobaltAjaxToken { get; } = "CobaltAjaxToken";
		
		public static string Site { get; } = "AJC";

		public static string CoSessionToken { get; } = "CoSessionId";
		
		public static string WebSessionId { get; } = "ASP.NET_SessionId";

		public static ImmutableHashSet<string> Headers { get; } = new[] { CobaltAjaxToken }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
		
		public static ImmutableHashSet<string> Cookies { get; } = new[] { Site, CoSessionToken, WebSessionId }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
	}

	/// <summary>
	/// Participants is nullable, and ListUserRelationshipsAsync turns null into an empty array.
	/// </summary>
	public record RelatedUserJsonContainer : JsonBase
	{
		public ImmutableArray<RelatedUserJson>? Participants { get; init; }
	}
}
