/*
 * Builds the Keap authorize URL that starts the OAuth code flow, sending the user to the shard's
 * auth host.
 */
using System.Web;

namespace UniversalMigrator.Connectivity.Keap;

public static class AuthorizationUrl
{
	public static string ForApplication(
		Application App,
		string? RedirectUri = null,
		string? State = null
	)
	{
		// Falls back to the application's redirect URI, and a null state becomes empty, so the URL
		// always ends with "state=".
		RedirectUri ??= App.RedirectUri;
		State ??= "";

		string redirectUri = HttpUtility.UrlEncode(RedirectUri);
		string state = HttpUtility.UrlEncode(State);

		return $"https://{App.Shard.AuthHostName}/app/oauth/authorize?response_type=code&client_id={App.Key}&redirect_uri={redirectUri}&state={state}";
	}
}
