using System.Net;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Provides methods for executing the authentication endpoints.
/// </summary>
public class AuthenticationEndpoint : Endpoint
{
	/// <summary>
	/// Asynchronously downloads and parses the token response of the "https://identity.vimeo.com/access/session/token"
	/// endpoint.
	/// </summary>
	/// <param name="SessionTokenValue">The session value of the original Vimeo session.</param>
	/// <param name="Token">The identifier of the cancellation request.</param>
	public Task<SessionApiClientToken?> GetSessionTokenAsync(string? SessionTokenValue, CancellationToken Token = default)
	{
		// The cookie value is wrapped as a session token first so both overloads share one request
		// path.
		SessionApiClientToken? SessionToken = ApiClientTokens.FromSessionCookie(SessionTokenValue);
		return GetSessionTokenAsync(SessionToken, Token);
	}

	/// <summary>
	/// Asynchronously downloads and parses the token response of the "https://identity.vimeo.com/access/session/token"
	/// endpoint.
	/// </summary>
	/// <param name="SessionToken">The session of the original Vimeo session.</param>
	/// <param name="Token">The identifier of the cancellation request.</param>
	public async Task<SessionApiClientToken?> GetSessionTokenAsync(
		SessionApiClientToken? SessionToken,
		CancellationToken Token = default)
	{
		SessionApiClientToken? ret = null;
		// The request is made before the cookie is checked for blankness, so a blank but non-null
		// cookie is still sent.
		AccessTokenJson? Response = await GetSessionTokenResponseAsync(SessionToken, Token);

		string? SessionCookie = SessionToken?.SessionCookie;
		// A result is built only when both the cookie and the returned token are non-blank;
		// otherwise null is returned.
		if (SessionCookie is not null && SessionCookie.IsNotBlank())
		{
			string? AccessToken = Response?.Token;
			if (AccessToken is not null && AccessToken.IsNotBlank())
			{
				// The original cookie is kept with the new access token so the pair can be used
				// together later.
				ret = new SessionApiClientToken
				{
					SessionCookie = SessionCookie,
					AccessToken = AccessToken,
				};
			}
		}

		return ret;
	}

	/// <summary>
	/// Asynchronously downloads and parses the token response of the "https://identity.vimeo.com/access/session/token"
	/// endpoint.
	/// </summary>
	/// <remarks>
	/// This method is typically used for debugging if you're not sure if
	/// <see cref="GetSessionTokenAsync(SessionApiClientToken, CancellationToken)"/> fails.
	/// </remarks>
	/// <param name="SessionToken">The session of the original Vimeo session.</param>
	/// <param name="Token">The identifier of the cancellation request.</param>
	public async Task<AccessTokenJson?> GetSessionTokenResponseAsync(
		SessionApiClientToken? SessionToken,
		CancellationToken Token = default)
	{
		AccessTokenJson? ret = null;
		string? SessionCookie = SessionToken?.SessionCookie;
		// Only a null cookie skips the request; a blank one is still sent.
		if (SessionCookie is not null)
		{
			string SessionUriString = Uris.Https + ApiClient.Shard.AppHost + Paths.SessionTokens;
			// The unauthenticated builder is used because the session cookie itself is the
			// credential.
			IHttpRequestMessageBuilder Request =
				ApiClient.UnauthenticatedBuilder
				.HttpGet()
				.Uri(SessionUriString)
				.Cookie(ApiClientTokenNames.SessionId, SessionCookie, true)
				.RequestedWithXmlHttpRequest();
			ret = await ApiClient.GetResponseAsync<AccessTokenJson>(Request, Token);
		}

		return ret;
	}
}
