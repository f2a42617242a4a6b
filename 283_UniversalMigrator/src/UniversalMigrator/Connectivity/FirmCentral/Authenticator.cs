using System.Net;
using System.Net.Http;
using System.Security.Authentication;

namespace UniversalMigrator.Connectivity.FirmCentral;

/// <summary>
/// Signs in with a user name and password, as a browser would.
/// </summary>
public static class Authenticator
{
	/// <summary>
	/// Posts the credentials to the shard's sign-in page, then reads the start page: its HTML carries
	/// the ajax token and the answers carry the session cookies, from which the client is made as it
	/// is from a browser's session. A sign-in that gives no usable token throws.
	/// </summary>
	public static async Task<ApiClient> LoginAsync(Shard Shard, string UserName, string Password, CancellationToken Token = default)
	{
		var Cookies = new CookieContainer();
		using var HttpClient = HttpClientFactory.Create(new SocketsHttpHandler { CookieContainer = Cookies });
		var Site = ApiClientAnagram.FirmCentralApi.BaseAddress + Shard.HostName;

		using (var Credentials = new FormUrlEncodedContent([new(AuthenticatorNames.UserNameField, UserName), new(AuthenticatorNames.PasswordField, Password)]))
		using (var Answer = await HttpClient.PostAsync(Site + AuthenticatorNames.LoginRelativeUri, Credentials, Token).DefaultAwait())
		{
			Answer.EnsureSuccessStatusCode();
		}

		var Html = await HttpClient.GetStringAsync(Site + ApiClientNomenclature.FirmCentralApi.Startpage_Uri, Token).DefaultAwait();
		var AccessToken = ApiClientTokens.From(Html, Cookies.GetAllCookies().Select(x => new KeyValuePair<string, string>(x.Name, x.Value)))
			?? throw new AuthenticationException("The sign-in gave no session.");

		return await ApiClient.FromAccessTokenAsync(Shard, AccessToken, Token).DefaultAwait()
			?? throw new AuthenticationException("The service did not accept the session of the sign-in.");
	}
}
