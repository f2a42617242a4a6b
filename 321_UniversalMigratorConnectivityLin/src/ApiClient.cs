/*
 * Builds a client for one shard of the LinkedIn API from a request sender and a request builder
 * that already carries credentials, and hands itself to each endpoint it owns.
 * FromAccessTokenAsync turns a session-id cookie and an access-token cookie into a cookie-backed
 * HttpClient. It then probes that client by fetching the current user. Only if the probe returns a
 * user does it build the real client, on the same HttpClient, with rate-limit and retry layers. In
 * every other case it returns null.
 */
namespace UniversalMigrator.Connectivity.LinkedIn;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }

	internal global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> DefaultSender { get; }

	internal global::System.Net.Http.IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

	internal global::System.Net.Http.IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

	public ContactEndpoint Contacts { get; }

	protected global::System.Collections.Immutable.ImmutableArray<object> Endpoints { get; }

	public ApiClient(Shard Shard, global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> Sender, global::System.Net.Http.IHttpRequestMessageBuilder AuthenticatedBuilder)
	{
		this.Shard       = Shard;
		DefaultSender    = Sender;
		this.AuthenticatedBuilder = AuthenticatedBuilder;
		// Plain default builder, without the session header or user agent that the authenticated
		// builder carries.
		UnauthenticatedBuilder = global::System.Net.Http.HttpRequestMessageBuilders.Default;

		// Endpoints receive this instance, so every property they read must be assigned above this
		// point.
		Contacts = new()
		{
			ApiClient = this,
		};

		Endpoints = [Contacts];
	}

	public static async global::System.Threading.Tasks.Task<ApiClient?> FromAccessTokenAsync(Shard Shard, ApiClientToken? Info, global::System.Collections.Generic.IEnumerable<global::System.Net.Cookie>? Cookies = null)
	{
		ApiClient? ret = null;

		// Needs a non-null shard and two non-null, non-blank token values; if any check fails, no
		// request is made and null is returned.
		if (Shard is not null and var shard &&
			Info?.SessionIdCookie is not null and var sessionId &&
			Info?.AccessTokenCookie is not null and var accessToken &&
			sessionId.IsNotBlank() && accessToken.IsNotBlank())
		{
			// Replaces every "0.0" with "0". For example, "a0.0b" becomes "a0b". The cleaned value
			// feeds both the cookie and the header.
			var sessionId_Clean = sessionId.Replace("0.0", "0", global::System.StringComparison.InvariantCultureIgnoreCase);

			global::System.Net.CookieContainer cookies = new();

			cookies.Add(new global::System.Net.Cookie()
			{
				Domain = ".linkedin.com",
				Secure = true,
				Name   = ApiClientTokenNames.SessionIdCookie,
				Value  = sessionId_Clean,
			});

			cookies.Add(new global::System.Net.Cookie()
			{
				Domain = ".linkedin.com",
				Secure = true,
				Name   = ApiClientTokenNames.AccessTokenCookie,
				Value  = accessToken,
			});

			// Caller cookies go into the same container after the two token cookies.
			foreach (var item in Cookies.EmptyIfNull())
			{
				cookies.Add(item);
			}

			global::System.Net.Http.HttpClientHandler LinkedInHandlers = new()
			{
				CookieContainer = cookies,
			};

			global::System.Net.Http.HttpClient HttpClient = new(LinkedInHandlers);

			global::System.Net.Http.IHttpRequestMessageBuilder DefaultBuilder = global::System.Net.Http.HttpRequestMessageBuilders.Default.MessageHeaders(ApiClientTokenNames.SessionIdHeader, sessionId_Clean).UserAgent();

			var Success = false;

			try
			{
				// The probe uses a bare sender, so a rejected token fails without retries.
				var test_senders = global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);
				var responsibility = new ApiClient(Shard, test_senders, DefaultBuilder);

				var test = await responsibility.Contacts.GetCurrentUserAsync().DefaultAwait();

				if (test is not null)
				{
					Success = true;
				}
			}
			catch (global::System.Exception ex)
			{
				// Any exception during the probe counts as failure, just like a null user.
				ex.Ignore();
			}

			if (Success is true)
			{
				// Reuses the probed HttpClient and its cookies, adding concurrency and retry
				// layers only after the credentials have worked.
				var any_senders = global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(HttpClient).ConcurrentRateLimit(2).RetryOnHttpStatusErrors().RetryOnException();
				ret = new(Shard, any_senders, DefaultBuilder);
			}
		}

		return ret;
	}
}
