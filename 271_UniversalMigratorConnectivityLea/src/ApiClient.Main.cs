/*
 * Builds a client for one shard from an API credential, tests the credential by fetching the
 * current user, and wires sixteen endpoint objects back to itself. FromHtmlAsync and
 * FromApiKeyAsync turn their input into a token and pass it to FromApiClientTokenAsync. That
 * method probes with a non-retrying sender and, only if the probe works, builds the returned
 * client with a retrying default sender. Authenticated requests get the token applied per request,
 * and GetViewUrl maps JSON records to fragment URLs on the shard's ApiHost.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.LeadDocket;

public partial class ApiClient : DisplayClass
	{
	public Shard Shard { get; }
	public ApiClientToken AccessToken { get; private set; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> DefaultSender { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> QuickSender { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> BlobSender { get; }
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }
	protected ImmutableArray<Object> Endpoints { get; }

	private ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage?> QuickSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> BlobSender)
		{
		this.Shard = Shard;
		this.AccessToken = AccessToken;
		this.DefaultSender = DefaultSender;
		this.QuickSender = QuickSender;
		this.BlobSender = BlobSender;

		// The builder calls ActionAuthorizationAsync, which reads AccessToken when each request is
		// built, so requests use whatever token the property holds at send time.
		this.AuthenticatedBuilder = HttpRequestMessageBuilders
			.Default
			.ActionAuthorization(ActionAuthorizationAsync)
			;
		this.UnauthenticatedBuilder = HttpRequestMessageBuilders
			.Default
			;

		// Each endpoint gets this instance as its required ApiClient, so these lines must run
		// after every field they may reach has been set.
		this.Contact = new() { ApiClient = this, };
		this.ContactCustomFieldDefinition = new() { ApiClient = this, };
		this.Expense = new() { ApiClient = this, };
		this.File = new() { ApiClient = this, };
		this.Lead = new() { ApiClient = this, };
		this.LeadFormDefinition = new() { ApiClient = this, };
		this.LeadRole = new() { ApiClient = this, };
		this.LeadSource = new() { ApiClient = this, };
		this.MarketingSource = new() { ApiClient = this, };
		this.MatterCustomFieldDefinition = new() { ApiClient = this, };
		this.MatterStage1 = new() { ApiClient = this, };
		this.Office = new() { ApiClient = this, };
		this.PracticeArea = new() { ApiClient = this, };
		this.ReferralSource = new() { ApiClient = this, };
		this.Tag = new() { ApiClient = this, };
		this.User = new() { ApiClient = this, };

		// The order here is the search order for GetEndpoint.
		this.Endpoints = ImmutableArray.Create<Object>(this.Contact
			, this.ContactCustomFieldDefinition
			, this.Expense
			, this.File
			, this.Lead
			, this.LeadFormDefinition
			, this.LeadRole
			, this.LeadSource
			, this.MarketingSource
			, this.MatterCustomFieldDefinition
			, this.MatterStage1
			, this.Office
			, this.PracticeArea
			, this.ReferralSource
			, this.Tag
			, this.User
			)
			;
		}

	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
		{
		await this.AccessToken.ApplyToAsync(Input, Token);
		}

	/// <summary>
	/// Returns the first item in Endpoints that is an Endpoint&lt;TJson&gt;, or null when none is,
	/// because OfType filters the Object array and FirstOrDefault yields null for a reference type.
	/// </summary>
	public Endpoint<TJson> GetEndpoint<TJson>()
		{
		return this.Endpoints.OfType<Endpoint<TJson>>()
			.FirstOrDefault();
		}

	/// <summary>
	/// Yields null when no key is found in the HTML, because the null token makes
	/// FromApiClientToken return null and the probe then fails.
	/// </summary>
	public static async Task<ApiClient> FromHtmlAsync(Shard Shard, String Html, CancellationToken Token=default)
		{
		var Token2 = ApiClientTokens.CreateFromHtml(Html);
		var ret = await FromApiClientTokenAsync(Shard, Token2, Token);
		return ret;
		}

	public static async Task<ApiClient> FromApiKeyAsync(Shard Shard, String ApiKey, CancellationToken Token=default)
		{
		var Token2 = ApiClientTokens.CreateFromKey(ApiKey);
		var ret = await FromApiClientTokenAsync(Shard, Token2, Token);
		return ret;
		}

	/// <summary>
	/// Returns a working client or null. A throwaway client first calls GetCurrentUserAsync, and
	/// only a user with Id above 0 counts as success. A null user, Id 0, or any exception all give
	/// null.
	/// </summary>
	public static async Task<ApiClient> FromApiClientTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token=default)
		{
		ApiClient? ret = null;
		var Success = false;
		// Sends once with no retry wrapper, so a bad credential fails fast during the probe.
		var QuickSender = HttpRequestMessageSenders.SendUsingHttpClient();
		// Document traffic uses its own HttpClient from BlobHttpClientFactory, with retries on
		// HTTP status errors and exceptions.
		var DocumentClient = BlobHttpClientFactory.Create();
		var DocumentSender = HttpRequestMessageSenders
			.SendUsingHttpClient(DocumentClient)
			.RetryOnHttpStatusErrors()
			.RetryOnException()
			;

		try
			{
			// QuickSender fills both the default and quick slots, so the probe never retries.
			var Temp = FromApiClientToken(Shard, ApiToken, QuickSender, QuickSender, DocumentSender);
			if((Temp is not null) &&
			   (await Temp.User.GetCurrentUserAsync(Token) is {Id: > 0}))
				{
				Success = true;
				}
			}
		catch(Exception Exception)
			{
			Exception.Ignore();
			}

		if(Success)
			{
			var DefaultSender = HttpRequestMessageSenders
				.SendUsingHttpClient()
				.RetryOnHttpStatusErrors()
				.RetryOnException()
				;
			// A second instance is built rather than reusing the probe. It shares QuickSender and
			// DocumentSender, and only its default sender is new.
			ret = FromApiClientToken(Shard, ApiToken, DefaultSender, QuickSender, DocumentSender);
			}

		return ret;
		}

	/// <summary>
	/// Returns null when Shard or ApiToken is null; the senders are not checked.
	/// </summary>
	static ApiClient? FromApiClientToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder,HttpResponseMessage?> QuickSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage?> DocumentSender)
		{
		ApiClient? ret = null;
		if((Shard is not null) &&
		   (ApiToken is not null))
			{
			ret = new ApiClient(Shard, ApiToken, DefaultSender, QuickSender, DocumentSender);
			}
		return ret;
		}

	/// <summary>
	/// The first matching type wins. For example, a ContactSummaryJson with Id 42 gives
	/// ApiHost.AbsoluteUri("#/contact/42"). The two custom field types link to a list page without
	/// an id, and any other object gets the bare string "#".
	/// </summary>
	public String? GetViewUrl(Object Input) => Input switch
		{
		ContactSummaryJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/contact/{Input2.Id}"),
		ContactCustomFieldDefinitionJson => this.Shard.ApiHost.AbsoluteUri($"#/customfields/contact/"),
		ExpenseJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/expense/{Input2.Id}"),
		LeadFormDefinitionSummaryJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/leads/webforms/{Input2.Id}"),
		LeadSourceJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/leads/sources/{Input2.Id}"),
		LeadSummaryJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/lead/{Input2.Id}"),
		MatterCustomFieldDefinitionJson => this.Shard.ApiHost.AbsoluteUri($"#/customfields/matter/"),
		MatterStage1Json Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/matters/stages/{Input2.Id}"),
		OfficeJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/leads/offices/{Input2.Id}"),
		PracticeAreaJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/matters/practiceareas/{Input2.Id}"),
		ReferralSourceJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/leads/referralsources/{Input2.Id}"),
		TagJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/accounts/tags/{Input2.Id}"),
		UserJson Input2 => this.Shard.ApiHost.AbsoluteUri($"#/settings/accounts/users/{Input2.Id}"),
		_ => $"#",
		};
	}
