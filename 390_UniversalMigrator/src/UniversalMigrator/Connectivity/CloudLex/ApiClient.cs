/*
 * Creates clients for a remote HTTP API and connects a set of endpoint objects to them. The static
 * factories sign a user in or wrap an existing token, and check it by asking for the current user
 * through a plain sender. Only if that returns a non-blank email do they build the real client,
 * which gets a retrying sender. Every endpoint holds a reference back to the client, and requests
 * built with AuthenticatedBuilder get the token applied through ActionAuthorizationAsync. Factory
 * failures return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using UniversalMigrator.Connectivity.JSON;
using UniversalMigrator.Connectivity.JSON.Schema;

namespace UniversalMigrator.Connectivity.CloudLex;

#region Endpoint Extensions

public partial class ApiClient : DisplayClass
{
	/// <summary>
	/// Searches only the shared endpoints in Endpoints and returns the first that is an
	/// Endpoint&lt;TJson&gt;, or the type's default when none match.
	/// </summary>
	public Endpoint<TJson> GetEndpoint<TJson>() => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

	/// <summary>
	/// Matter-scoped endpoints are created on every call and are not added to Endpoints, so
	/// GetEndpoint never returns them.
	/// </summary>
	public MatterNoteEndpoint MatterNote(long? MatterId)
		=> new()
		{
			ApiClient = this,
			MatterId = MatterId,
		};

	public MatterParticipatingContactListEndpoint MatterParticipatingContact(long? MatterId)
		=> new()
		{
			ApiClient = this,
			MatterId = MatterId,
		};

	public MatterParticipatingUserListEndpoint MatterParticipatingUser(long? MatterId)
		=> new()
		{
			ApiClient = this,
			MatterId = MatterId,
		};
}

#endregion

public partial class ApiClient
{
	public Shard Shard { get; }
	public ApiClientToken AccessToken { get; }

	/// <summary>
	/// The final client gets a sender that retries, while QuickSender sends once through
	/// HttpClient; the validation client uses QuickSender in both slots.
	/// </summary>
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
	/// <summary>
	/// Applies the token to each request by calling ActionAuthorizationAsync.
	/// </summary>
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

	public ConfigurationEndpoint Configuration { get; }
	public BlobEndpoint Blob { get; }
	public CommunicationEndpoint Communication { get; }
	public ContactEndpoint Contact { get; }
	public DocumentCategoryEndpoint DocumentCategory { get; }
	public DocumentFileEndpoint DocumentFile { get; }
	public EventEndpoint Event { get; }
	public MatterEndpoint Matter { get; }
	public TaskEntryEndpoint TaskEntry { get; }
	public UserEndpoint User { get; }
	public UserRoleEndpoint UserRole { get; }

	/// <summary>
	/// Holds the eleven shared endpoints in constructor order, and GetEndpoint returns the first
	/// match in that order.
	/// </summary>
	protected ImmutableArray<object> Endpoints { get; }

	private ApiClientKeepAliveService KeepAliveService { get; }

	/// <summary>
	/// Private, so clients come only from the factories below, which also check for null Shard and
	/// token.
	/// </summary>
	private ApiClient(Shard Shard, ApiClientToken AccessToken,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender)
	{
		this.Shard = Shard;
		this.AccessToken = AccessToken;
		this.DefaultSender = DefaultSender;
		this.QuickSender = QuickSender;

		AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
		UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;
		Configuration = new()
		{ ApiClient = this };
		Blob = new()
		{ ApiClient = this };
		Communication = new()
		{ ApiClient = this };
		Contact = new()
		{ ApiClient = this };
		DocumentCategory = new()
		{ ApiClient = this };
		DocumentFile = new()
		{ ApiClient = this };
		Event = new()
		{ ApiClient = this };
		Matter = new()
		{ ApiClient = this };
		TaskEntry = new()
		{ ApiClient = this };
		User = new()
		{ ApiClient = this };
		UserRole = new()
		{ ApiClient = this };

		Endpoints =
		[
			Configuration,
			Blob,
			Communication,
			Contact,
			DocumentCategory,
			DocumentFile,
			Event,
			Matter,
			TaskEntry,
			User,
			UserRole,
		];

		// Created last because its keep-alive call goes through User, which must exist by then.
		KeepAliveService = new(this);
	}

	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
		=> await AccessToken.ApplyToAsync(Input, Token);

	/// <summary>
	/// A token is built only when Auth2 holds a non-blank access token, and the cookie from Auth1
	/// is optional. Otherwise null is passed on, and FromSessionToken turns that into a null
	/// client.
	/// </summary>
	public static async Task<ApiClient> FromAuthResponseAsync(Shard Shard, AuthResponse1Json Auth1,
		AuthResponse2Json Auth2, CancellationToken Token = default)
	{
		ApiClientToken AccessToken = null;

		string at = Auth2?.Token?.AccessToken;
		if ((at is not null) && at.IsNotBlank())
		{
			string CookieName = Auth1?.CookieName;
			string CookieValue = Auth1?.CookieValue;

			AccessToken = new OAuthApiClientToken()
			{
				AccessToken = at,
				RefreshToken = Auth2.Token?.RefreshToken,
				Expires_At = DateTimeOffset.MaxValue,
				CookieName = CookieName,
				CookieValue = CookieValue,
			};
		}

		return await FromApiClientTokenAsync(Shard, AccessToken, Token);
	}

	/// <summary>
	/// Each step swallows its own exceptions. A failed first call still lets a client be built
	/// without a cookie, and any failure in the last step returns null.
	/// </summary>
	public static async Task<ApiClient> FromUserAsync(Shard Shard, string UserName, string Password,
		CancellationToken Token = default)
	{
		ApiClient ret = null;

		AuthResponse1Json Auth1 = null;
		AuthResponse2Json Auth2 = null;

		try { Auth1 = await AuthenticationEndpoint.AuthorizeUser1Async(Shard, UserName, Password, Token); }
		catch (Exception e) { e.Ignore(); }

		try { Auth2 = await AuthenticationEndpoint.AuthorizeUser2Async(Shard, UserName, Password, Token); }
		catch (Exception e) { e.Ignore(); }

		try { ret = await FromAuthResponseAsync(Shard, Auth1, Auth2, Token); }
		catch (Exception e) { e.Ignore(); }

		return ret;
	}

	/// <summary>
	/// Any exception in the probe, cancellation included, leaves Success false and the method
	/// returns null.
	/// </summary>
	public static async Task<ApiClient> FromApiClientTokenAsync(Shard Shard, ApiClientToken ApiToken,
		CancellationToken Token = default)
	{
		ApiClient ret = null;

		bool Success = false;

		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender =
			HttpRequestMessageSenders.SendUsingHttpClient();

		try
		{
			ApiClient Test = FromSessionToken(Shard, ApiToken, QuickSender, QuickSender);
			if (Test is not null)
			{
				string Email = (await Test.User.GetCurrentUserAsync(Token))?.User_Email;
				if ((Email is not null) && Email.IsNotBlank())
				{
					Success = true;
				}
			}
		}
		catch (Exception e)
		{
			e.Ignore();
		}

		if (Success)
		{
			// BadRequest is removed from the temporary errors, so a 400 response fails at once and
			// is not retried.
			List<HttpStatusCode> TemporaryErrors_except =
			[
				HttpStatusCode.BadRequest,
			];

			IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender =
				HttpRequestMessageSenders
					.SendUsingHttpClient()
					.RetryOnHttpStatusCodes(
						HttpStatusCodes.TemporaryErrors.Except(TemporaryErrors_except)
					)
					.RetryOnException();

			ret = FromSessionToken(Shard, ApiToken, DefaultSender, QuickSender);
		}

		return ret;
	}

	/// <summary>
	/// Returns null when Shard or ApiToken is null. The senders are passed through without a check.
	/// </summary>
	public static ApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender)
	{
		ApiClient ret = null;

		if ((Shard is not null) && (ApiToken is not null))
		{
			ret = new ApiClient(Shard, ApiToken, DefaultSender, QuickSender);
		}

		return ret;
	}

	public string GetViewUrl(object Input) => string.Empty;

	public string GetApiUrl(object Input) => string.Empty;
}

#region Keep-Alive

/// <summary>
/// Its keep-alive action calls the current-user endpoint and ignores any failure.
/// </summary>
internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
{
	public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient) { }

	protected override async Task KeepAliveAsync(ApiClient ApiClient)
	{
		try { await ApiClient.User.GetCurrentUserAsync(); }
		catch (Exception e) { e.Ignore(); }
	}
}

#endregion
