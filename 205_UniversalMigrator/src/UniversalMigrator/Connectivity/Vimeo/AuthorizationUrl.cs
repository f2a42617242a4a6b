using System.Net;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Provides the navigation URL for the <see href="https://vimeo.com/oauth/authorize"/> endpoint.
/// </summary>
/// <seealso href="https://developer.vimeo.com/api/authentication#authorization-code-grant"/>
public static class AuthorizationUrl
{
	/// <summary>
	/// Builds the URL for authorizing <paramref name="Application"/>.
	/// </summary>
	/// <param name="Application">The application to build the URL for.</param>
	/// <param name="State">An identifier created by your app to maintain state between the request and callback.</param>
	/// <returns>The URL.</returns>
	/// <seealso href="https://developer.vimeo.com/api/authentication#authorization-code-grant"/>
	public static string ForApplication(Application? Application, string? State = default)
	=> ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUri, State);

	/// <summary>
	/// Builds the URL for authorizing by the specified components.
	/// </summary>
	/// <param name="AuthorizationUri">The URI of the authorization endpoint.</param>
	/// <param name="Key">The application's <see cref="Application.Key"/>.</param>
	/// <param name="RedirectUri">The application's redirect URI. Required unless you've set a default redirect URL.</param>
	/// <param name="State">An identifier created by your app to maintain state between the request and callback.</param>
	/// <returns>The URL.</returns>
	/// <seealso href="https://developer.vimeo.com/api/authentication#authorization-code-grant"/>
	public static string ForApplication(
		string? AuthorizationUri,
		string? Key,
		string? RedirectUri,
		string? State = default
	)
	{
		// An empty string, not null, is returned when the endpoint or key is missing, so callers
		// must check for blankness.
		string Url = string.Empty;
		// A missing redirect URI or state does not block building the link; those parameters are
		// then sent with empty values.
		if (AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
		{
			// Each value is URL encoded separately so characters like "&" or "=" in the key,
			// redirect URI or state cannot split the query string.
			string EncodedKey = WebUtility.UrlEncode(Key);
			string EncodedRedirectUri = WebUtility.UrlEncode(RedirectUri);
			string EncodedState = WebUtility.UrlEncode(State);
			// The endpoint URI is appended as given, so it must not already contain a query
			// string.
			Url = $"{AuthorizationUri}?response_type=code&client_id={EncodedKey}&redirect_uri={EncodedRedirectUri}&state={EncodedState}";
		}

		return Url;
	}
}
