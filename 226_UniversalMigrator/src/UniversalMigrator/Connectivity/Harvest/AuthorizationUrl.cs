using System.Net.Http;

using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// Builds the address of the authorize page on the shard's auth host.
/// </summary>
public static class AuthorizationUrl {
	/// <summary>Formats a URL for redirecting the user agent for a given application.</summary>
	/// <param name="App">The application whose key is used for authorization.</param>
	/// <param name="RedirectUri">The URI to which Harvest should redirect the user agent. If null, uses the URI provided by the application.</param>
	/// <param name="State">The application-specific state.</param>
	public static string ForApplication(Application App, string? RedirectUri = null, string? State = null) {
		// An empty RedirectUri on the application still gives an empty redirect_uri parameter, not
		// an omitted one.
		RedirectUri ??= App.RedirectUri;
		State ??= "";
		// Both values are URL-encoded, but App.Key goes into the query unencoded.
		var ru = HttpUtility.UrlEncode(RedirectUri);
		var st = HttpUtility.UrlEncode(State);
		return $"https://{App.Shard.AuthHostName}/oauth2/authorize?client_id={App.Key}&redirect_uri={ru}&state={st}";
	}
}
