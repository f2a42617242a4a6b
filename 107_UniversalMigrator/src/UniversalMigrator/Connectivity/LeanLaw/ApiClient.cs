/*
 * Builds an authenticated client for one shard and hands out one endpoint object per resource,
 * each holding a back-reference to the client. FromSessionTokenAsync first builds a throwaway
 * client whose two senders are both plain HTTP sends and asks it for the current user. Only if
 * that returns a non-blank id does it build the real client, whose DefaultSender retries and whose
 * QuickSender stays plain. The token becomes cookies on one shared request builder that every
 * endpoint reads through its ApiClient. Any verification failure yields null rather than an
 * exception.
 */
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.LeanLaw;

public class ApiClient
:
	DisplayClass
{
	public Shard Shard { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
	
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; } = HttpRequestMessageBuilders.Default;
	
	public ContactEndpoint Contacts { get; private init; }
	public ExpenseActivityEndpoint ExpenseActivities { get; private init; } 
	public FeeActivityEndpoint FeeActivities { get; private init; } 
	public FeeActivityTemplateEndpoint FeeActivityTemplates { get; private init; }
	public InvoiceEndpoint Invoices { get; private init; } 
	public MatterEndpoint Matters { get; private init; } 
	public PracticeAreaEndpoint PracticeAreas { get; private init; }
	public TextSnippetEndpoint TextSnippets { get; private init; } 
	public TimeActivityEndpoint TimeActivities { get; private init; }
	public TrustAccountEndpoint TrustAccounts { get; private init; } 
	public UserEndpoint Users { get; private init; }
	

	/// <summary>
	/// Holds the same instances as the endpoint properties, in the same order, so GetEndpoint can
	/// search them by type.
	/// </summary>
	protected System.Collections.Immutable.ImmutableArray<object> Endpoints { get; }

	private ApiClientKeepAliveService KeepAliveService { get; }
	
	private ApiClient(Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender
		, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender, IHttpRequestMessageBuilder AuthenticatedBuilder )
	{
		this.Shard = Shard;
		this.DefaultSender = DefaultSender;
		this.QuickSender = QuickSender;
		this.AuthenticatedBuilder = AuthenticatedBuilder;
		
		this.Contacts = new ContactEndpoint() { ApiClient = this };
		this.ExpenseActivities = new ExpenseActivityEndpoint() { ApiClient = this };
		this.FeeActivities = new FeeActivityEndpoint() { ApiClient = this };
		this.FeeActivityTemplates = new FeeActivityTemplateEndpoint() { ApiClient = this };
		this.Invoices = new InvoiceEndpoint() { ApiClient = this };
		this.Matters = new MatterEndpoint() { ApiClient = this };
		this.PracticeAreas = new PracticeAreaEndpoint() { ApiClient = this };
		this.TextSnippets = new TextSnippetEndpoint() { ApiClient = this };
		this.TimeActivities = new TimeActivityEndpoint() { ApiClient = this };
		this.TrustAccounts = new TrustAccountEndpoint() { ApiClient = this };
		this.Users = new UserEndpoint() { ApiClient = this };
		
		// AsImmutableArray wraps the array without copying it; this is sound because the array is
		// referenced nowhere else.
		this.Endpoints = ImmutableCollectionsMarshal.AsImmutableArray<object>(new object[] { Contacts, ExpenseActivities, FeeActivities, FeeActivityTemplates, Invoices, Matters, PracticeAreas, TextSnippets, TimeActivities, TrustAccounts, Users });
		// Created after the endpoints, so Users is already set when the service receives this
		// client.
		this.KeepAliveService = new ApiClientKeepAliveService(this);
	}

	/// <summary>
	/// Returns the first endpoint deriving from Endpoint&lt;TJson&gt;, or null if none does. For
	/// example, GetEndpoint&lt;ContactSummaryJson&gt;() returns Contacts, but
	/// GetEndpoint&lt;ContactJson&gt;() returns null because ContactEndpoint is tagged with the
	/// summary type.
	/// </summary>
	public Endpoint<TJson> GetEndpoint<TJson>()
	{
		return Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
	}
	
	/// <summary>
	/// A blank string produces a null token, which makes FromSessionToken return null, so the
	/// result is null.
	/// </summary>
	public static Task<ApiClient> FromSessionTokenAsync(Shard Shard, string ApiToken, CancellationToken Token = default)
	{
		var ApiTokenR = ApiClientTokens.FromValue(ApiToken);
		return FromSessionTokenAsync(Shard, ApiTokenR, Token);
	}
	
	public static async Task<ApiClient> FromSessionTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
	{
		ApiClient ret = default;
		var Success = false;
		
		// No retries on this sender, so a bad token fails on the first attempt during
		// verification.
		var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient();
		
		try
		{
			// Uses the plain sender for both roles so the verification call never retries.
			var UnverifiedClient = FromSessionToken(QuickSender, QuickSender, Shard, ApiToken);
			if (UnverifiedClient is not null)
			{
				var CurrentUser = await UnverifiedClient.Users.GetCurrentUserAsync(Token).DefaultAwait();
				var response = CurrentUser?.Id;
				if (response is not null && response.IsNotBlank())
				{
					Success = true;
				}
			}
		}
		catch (Exception e)
		{
			// Every exception, including cancellation, is swallowed here, and the method then
			// returns null.
			e.Ignore();
		}
		
		if (Success)
		{
			// Removes 400 from the status codes that get retried, whatever the temporary-error set
			// contains, so a bad request fails at once.
			var ExcludeCodes = new List<HttpStatusCode>()
			{
				HttpStatusCode.BadRequest
			};
			
			var DefaultSender = HttpRequestMessageSenders
				.SendUsingHttpClient()
				.RetryOnHttpStatusCodes(HttpStatusCodes.TemporaryErrors.Except(ExcludeCodes))
				.RetryOnException();
			
			// A second client is built for the caller; the unverified one is discarded.
			ret = FromSessionToken(DefaultSender, QuickSender, Shard, ApiToken);
		}

		return ret;
	}

    /// <summary>
    /// Makes no network call and returns null if either shard or token is null. The token's
    /// dictionary is set as cookies on the default builder.
    /// </summary>
    public static ApiClient FromSessionToken(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender
		, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender, Shard Shard, ApiClientToken ApiToken)
	{
		ApiClient ret = default;
		
		if (Shard is not null && ApiToken is not null)
		{		
			var ClientMessage = HttpRequestMessageBuilders.Default.Cookie(ApiToken.ToDictionary());
			ret = new ApiClient(Shard, DefaultSender, QuickSender, ClientMessage);
		}
		
		return ret;
	}
}

class ApiClientKeepAliveService
:
	KeepAliveService<ApiClient>
{	
	public ApiClientKeepAliveService(ApiClient ApiClient)
		: base(ApiClient)
	{
	}

	protected override async Task KeepAliveAsync(ApiClient ApiClient)
	{
		// Sends the current-user request through DefaultSender, without a cancellation token, and
		// discards the result.
		var _ = await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
	}
}
