/*
 * Builds the authorization-code login URL for an application, optionally serializing a state
 * object to JSON first.
 */
using System.Net;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public static class AuthorizationUrl
{
	public static String SerializeState(Object State, ConfiguredJsonSerializer StateSerializer = null)
		=> (StateSerializer ?? StaticJsonSerializer<ApiClientSerializer>.Instance).Serialize(State);

	public static String ForApplication(String AuthUri, ApiClientApplication Application, Object State, ConfiguredJsonSerializer StateSerializer = null)
	{
		var initialState = SerializeState(State, StateSerializer);
		var ret = ForApplication(AuthUri, Application, initialState);

		return ret;
	}

	/// <summary>
	/// Returns an empty string, not null, when the auth URI, client key or redirect URI is blank. A
	/// null State encodes to null, which leaves an empty state parameter.
	/// </summary>
	public static String ForApplication(String AuthUri, ApiClientApplication Application, String State = null)
	{
		var ret = "";

		if (AuthUri.IsNotBlank() && Application?.Key is String clientKey && clientKey.IsNotBlank() && Application?.RedirectUri is String redirectUri && redirectUri.IsNotBlank())
		{
			var encodedClientKey = WebUtility.UrlEncode(clientKey);
			var encodedRedirectUri = WebUtility.UrlEncode(redirectUri);
			var encodedState = WebUtility.UrlEncode(State);
			var encodedScope = WebUtility.UrlEncode("DWPLATFORMAPI");
			ret = $"{AuthUri}?client_id={encodedClientKey}&redirect_uri={encodedRedirectUri}&state={encodedState}&response_type=code&scope={encodedScope}";
		}

		return ret;
	}
}
