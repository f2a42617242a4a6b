/*
 * Builds API clients from one of three credential kinds and exposes the API's endpoints through
 * them. A username and password are form-posted to the session URL to obtain a session-id cookie.
 * That partial session reads system info for a CSRF token, and the resulting full session token is
 * checked by fetching the current user. Each step builds a probe client on a fresh HttpClient.
 * Only a verified full session yields the final client, whose sender retries on HTTP status errors
 * and exceptions and which runs a keep-alive service. Any failure along the way yields null rather
 * than an exception.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.Egnyte;

public class ApiClient : DisplayClass
{

	public Shard Shard { get; }
	public ApiClientToken AccessToken { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }
	internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
	internal IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

	public SystemInfoEndpoint SystemInfo { get; }
	public DocumentBlobEndpoint DocumentBlobs { get; }
	public CustomFieldGroupEndpoint CustomFieldGroups { get; }
	public DocumentContentEndpoint DocumentContent { get; }
	public GroupEndpoint Groups { get; }
	public ProjectEndpoint Projects { get; }
	public UserEndpoint Users { get; }

	/// <summary>
	/// Parent-scoped endpoints are created fresh on each call and are not added to Endpoints, so
	/// GetEndpoint never returns them.
	/// </summary>
	public DocumentCommentEndpoint Comments(string ParentId)
			=> new DocumentCommentEndpoint
			{
				ApiClient = this,
				ParentId = ParentId,
			};

	public DocumentVersionEndpoint DocumentVersions(string ParentId)
			=> new DocumentVersionEndpoint
			{
				ApiClient = this,
				ParentId = ParentId,
			};

	public CustomFieldValueEndpoint CustomFieldValues(string ParentId, DocumentContentJsonType ParentType)
			=> new CustomFieldValueEndpoint
			{
				ApiClient = this,
				ParentId = ParentId,
				ParentType = ParentType,
			};

	protected ImmutableArray<object> Endpoints { get; }

	private ApiClientKeepAliveService? KeepAliveService { get; }


	private ApiClient
			(
				Shard Shard,
				ApiClientToken AccessToken,
				IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
				IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender,
				bool KeepAlive
			)
	{
		this.Shard = Shard;
		this.AccessToken = AccessToken;
		this.DefaultSender = DefaultSender;
		this.QuickSender = QuickSender;
		// Authenticated requests call back into the access token on every send, so each request is
		// stamped when it goes out; UnauthenticatedBuilder is the plain default builder.
		AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
		UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

		SystemInfo = new SystemInfoEndpoint { ApiClient = this };
		DocumentBlobs = new DocumentBlobEndpoint { ApiClient = this };
		CustomFieldGroups = new CustomFieldGroupEndpoint { ApiClient = this };
		DocumentContent = new DocumentContentEndpoint { ApiClient = this };
		Groups = new GroupEndpoint { ApiClient = this };
		Projects = new ProjectEndpoint { ApiClient = this };
		Users = new UserEndpoint { ApiClient = this };

		// GetEndpoint returns the first entry here that matches the requested JSON type, so the
		// order of this list matters.
		this.Endpoints =
		[
			SystemInfo,
			DocumentBlobs,
			CustomFieldGroups,
			DocumentContent,
			Groups,
			Projects,
			Users,
		];

		// Only the final, verified client is built with KeepAlive true; the probe clients in the
		// factory methods skip the background service.
		if (KeepAlive)
		{
			this.KeepAliveService = new ApiClientKeepAliveService(this);
		}
	}

	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		await AccessToken.ApplyToAsync(Input, Token).DefaultAwait();
	}

	/// <summary>
	/// Returns null when none of the seven fixed endpoints implements Endpoint&lt;TJson&gt;.
	/// </summary>
	public Endpoint<TJson>? GetEndpoint<TJson>()
			=> Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

	/// <summary>
	/// Dispatches on the runtime token type; any other ApiClientToken subtype, or null, falls
	/// through and returns null.
	/// </summary>
	public static async Task<ApiClient?> FromApiClientTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
	{
		ApiClient? rv = null;

		switch (ApiToken)
		{
			case SessionApiClientToken ProperApiToken:
				rv = await FromSessionTokenAsync(Shard, ProperApiToken, Token).DefaultAwait();
				break;
			case PartialSessionApiClientToken PartialApiToken:
				rv = await FromSessionTokenAsync(Shard, PartialApiToken, Token).DefaultAwait();
				break;
			case UserApiClientToken UserApiToken:
				rv = await FromSessionTokenAsync(Shard, UserApiToken, Token).DefaultAwait();
				break;
		}

		return rv;
	}

	/// <summary>
	/// Each call makes a new handler whose cookie container the token seeds before the HttpClient
	/// wraps it, so those cookies go out with every request on that client.
	/// </summary>
	private static async Task<HttpClient> CreateHttpClientAsync(Shard Shard, ApiClientToken Token)
	{
		SocketsHttpHandler Handler = HttpClientHandlers.Create();
		await Token.ApplyToAsync(Shard, Handler.CookieContainer).DefaultAwait();

		var rv = HttpClientFactory.Create(Handler);
		return rv;
	}

	private static async Task<ApiClient?> FromSessionTokenAsync(Shard Shard, PartialSessionApiClientToken ApiToken, CancellationToken Token = default)
	{
		ApiClient? ret = null;

		if (Shard is not null && ApiToken is not null)
		{
			var HttpClient = await CreateHttpClientAsync(Shard, ApiToken).DefaultAwait();
			var HttpRequestMessageSender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);
			var rv = new ApiClient(Shard, ApiToken, HttpRequestMessageSender, HttpRequestMessageSender, false);

			try
			{
				var Session = await rv.SystemInfo.GetAsync(Token).DefaultAwait();
				// Only a non-blank CSRF token from the system info response upgrades the partial
				// session to a full one; otherwise null is returned.
				var CsrfToken = Session?.Session?.CsrfToken;

				if (CsrfToken.IsNotBlank())
				{
					var api = new SessionApiClientToken
					{
						JSessionId = ApiToken?.JSessionId.Coalesce([])!,
						XsrfToken = CsrfToken.Coalesce([]),
					};

					ret = await FromSessionTokenAsync(Shard, api, Token).DefaultAwait();
				}
			}
			catch (Exception e) { e.Ignore(); }
		}

		return ret;
	}

	private static async Task<ApiClient?> FromSessionTokenAsync(Shard Shard, SessionApiClientToken ApiToken, CancellationToken Token = default)
	{
		ApiClient? ret = null;

		if (Shard is not null && ApiToken is not null)
		{
			var Success = false;
			var HttpClient = await CreateHttpClientAsync(Shard, ApiToken).DefaultAwait();
			var HttpRequestMessageSender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);
			// This probe has no retry wrappers, so a bad session fails on the first attempt. It
			// shares the HttpClient, and with it the cookie container, that the final client
			// reuses.
			var HttpSender = new ApiClient(Shard, ApiToken, HttpRequestMessageSender, HttpRequestMessageSender, false);

			try
			{
				var CurrentUser = await HttpSender.Users.GetCurrentUserAsync(Token).DefaultAwait();
				var CurrentUserID = CurrentUser?.Id;

				// A current user with a non-null Id is the only proof of a valid session; a null
				// user, a null Id or any exception leaves Success false, and the method returns
				// null.
				if (CurrentUserID is not null)
				{
					Success = true;
				}
			}
			catch (Exception e) { e.Ignore(); }

			if (Success)
			{
				// The final sender wraps the same HttpClient with status-error and exception
				// retries.
				var rv = HttpRequestMessageSenders
						.SendUsingHttpClient(HttpClient)
						.RetryOnHttpStatusErrors()
						.RetryOnException();
				ret = new ApiClient(Shard, ApiToken, rv, rv, true);
			}
		}

		return ret;
	}

	private static async Task<ApiClient?> FromSessionTokenAsync(Shard Shard, UserApiClientToken ApiToken, CancellationToken Token = default)
	{
		ApiClient? ret = null;

		// Missing or blank credentials return null without any network call.
		if (Shard is not null && ApiToken?.UserName is { } UserName && ApiToken?.Password is { } Password
				&& UserName.IsNotBlank() && Password.IsNotBlank())
		{
			try
			{
				using SocketsHttpHandler Handler = HttpClientHandlers.Create();
				// Auto-redirect is off so that the 303 See Other reply itself, with its Set-Cookie
				// headers, reaches this code instead of being followed.
				Handler.AllowAutoRedirect = false;

				using var Sender = HttpClientFactory.Create(Handler);
				var Request = HttpRequestMessageBuilders.Default
						.HttpPost()
						.Uri("https://" + Shard.HostName + ("/public/Api/Session"))
						.FormContent([
							(ApiClientTokenNames.Form_UserName, UserName),
							(ApiClientTokenNames.Form_Password, Password),
						]);
				var Response = await Sender.SendAsync(Request, Token).DefaultAwait();

				// Any status other than 303 is treated as a failed login and returns null.
				if (Response.StatusCode is HttpStatusCode.RedirectMethod)
				{
					// Keeps the non-blank values of Set-Cookie entries whose name matches the
					// session-id cookie name, then coalesces them into one value.
					var JSessionId = Response.Headers.SetCookieList()
							.Where(x => x.Key.AsText().Equals(ApiClientTokenNames.Cookie_JSessionId))
							.Select(x => x.Value)
							.WhereIsNotBlank()
							.Coalesce();

					if (JSessionId.IsNotBlank())
					{
						var api = new PartialSessionApiClientToken
						{
							JSessionId = JSessionId,
						};
						ret = await FromSessionTokenAsync(Shard, api, Token).DefaultAwait();
					}
				}
			}
			catch (Exception e) { e.Ignore(); }
		}

		return ret;
	}
}
internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
{

	public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient)
	{
	}

	/// <summary>
	/// Pings the current-user endpoint; exceptions are discarded so a failed ping never propagates
	/// out of the service.
	/// </summary>
	protected override async Task KeepAliveAsync(ApiClient ApiClient)
	{
		try
		{
			await ApiClient.Users.GetCurrentUserAsync(default).DefaultAwait();
		}
		catch (Exception e) { e.Ignore(); }
	}
}
