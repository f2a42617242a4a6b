using System.Net;
using System.Net.Http;
using System.Net.Http.Extensions;
using System.Security.Authorization;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Two-step OAuth flow: get an authorization code from a web session, then exchange it, or a
/// refresh token, for tokens.
/// </summary>
public static class AuthenticationEndpoint
{
	/// <summary>
	/// Obtains an Authentication Code (AC) from a web session; this is step one of two in requesting an oauth2 token set.
	/// <br/>See <see href="https://docs.vault.com/docs/v11-request-a-subscription#step-1#tab-JSON-b">NetDocuments AC Documentation</see>.
	/// </summary>
	/// <param name="Sender">
	/// The function sending <see cref="HttpRequestMessage">Http Request Messages</see>
	/// and receiving <see cref="HttpResponseMessage">Http Response Messages</see>.
	/// </param>
	/// <param name="Application"><see cref="Application.Key">API Key/Client ID</see> and
	/// <see cref="Application.Shard">URI Shard</see> of the registered NetDocuments API Client App.
	/// </param>
	/// <param name="SessionAuth">Web session <see cref="AuthCodeResponse.Cookies">Cookies</see>
	/// and <see cref="AuthCodeResponse.XT">XT Parameter</see>
	/// obtained earlier from <see cref="SessionEndpoint.LogInAsync"/>.</param>
	/// <param name="Token"><inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Token']"/></param>
	/// <returns>
	/// <list type="number">
	/// <item><see langword="null"/> if <paramref name="Application"/> or <paramref name="SessionAuth"/> is <see langword="null"/>.</item>
	/// <item><see langword="null"/> if authentication fails e.g. because credentials are invalid.</item>
	/// <item>Otherwise, an <see cref="AuthCodeResponse">Authentication Code Response</see> containing an <see cref="AuthCodeResponse.Code">AC</see> string
	/// and the original <see cref="AuthCodeResponse.SessionAuth">Session Authentication</see> request.</item>
	/// </list>
	/// </returns>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/exception"/>
	public static async Task<AuthCodeResponse?> GetAuthCodeAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
	                                                             Application Application,
	                                                             SessionLoginResult SessionAuth,
	                                                             CancellationToken Token = default)
	{
		// Stays null unless the response holds a non-blank Extra value.
		AuthCodeResponse? ret = null;

		if (Application is not null && SessionAuth is not null)
		{
			// Null session or application values become the default text, so the query string
			// always carries every parameter name.
			string uri = Application.Shard.UserHost
			                        .AbsoluteUri("/uiservices2/AjaxAuth.aspx",
			                                     ("xt", SessionAuth.XT ?? Defaults.Text),
			                                     ("client_id", Application.Key ?? Defaults.Text),
			                                     ("scope", Application.Scopes ?? Defaults.Text),
			                                     ("response_type", Defaults.Text),
			                                     ("redirect_uri", Defaults.Text),
			                                     ("action", "v1/getauthcode"),
			                                     ("g1", "YOUR_G1_ID"));

			// The session cookies authenticate this GET; no bearer token exists yet at this step.
			IHttpRequestMessageBuilder http = HttpRequestMessageBuilders.Default
			                                                            .Uri(uri)
			                                                            .HttpGet()
			                                                            .AcceptJson()
			                                                            .UserAgent()
			                                                            .Cookie(SessionAuth.Cookies);

			// The body is read whatever the HTTP status, so a failure surfaces as a null result
			// rather than an exception here.
			HttpResponseMessage response = await Sender.SendAsync(http, Token)
			                                           .DefaultAwait();
			string              content = await response.Content.ReadAsStringAsync(Token)
			                                            .DefaultAwait();

			// Only a non-blank Extra counts as the code; a missing or blank value leaves the
			// result null.
			if (ConfiguredJsonSerializers.Default.Deserialize<AjaxAuthResponseJson>(content) is
			    {Extra: {} extra } /*AC Encoded*/ && extra.IsNotBlank())
				ret = new AuthCodeResponse()
				      {
					      Code        = extra,
					      SessionAuth = SessionAuth,
				      };
		} //if

		return ret;
	} //GetAuthCodeAsync()

	/// <summary>
	/// Authenticates as a registered NetDocuments API Client App.
	/// <br/>See <see href="https://docs.vault.com/docs/nd-api-token-auth">Authenticating as a NetDocuments App</see>.
	/// </summary>
	/// <param name="Sender">
	/// The function sending <see cref="HttpRequestMessage">Http Request Messages</see>
	/// and receiving <see cref="HttpResponseMessage">Http Response Messages</see>.
	/// </param>
	/// <param name="Application"><see cref="Application.Key">API Key/Client ID</see> and
	/// <see cref="Application.Shard">URI Shard</see> of the registered NetDocuments API Client App.
	/// </param>
	/// <param name="FormContent">Parameters to include in the Http Content Form.</param>
	/// <param name="Token">A cancellation signal.</param>
	/// <returns>
	/// <list type="number">
	/// <item><see langword="null"/> if <paramref name="Application"/> or <paramref name="FormContent"/> is <see langword="null"/>.</item>
	/// <item><see langword="null"/> if authentication fails e.g. when credentials or parameters are invalid.</item>
	/// <item>Otherwise, an <see cref="AuthResponseJson">Authentication Response</see> containing an
	/// <see cref="AuthResponseJson.AccessToken">Access Token</see>,
	/// <see cref="AuthResponseJson.RefreshToken">Refresh Token</see>,
	/// and other information.</item>
	/// </list>
	/// </returns>
	/// <exception cref="Exception">FormContent specifies
	///  <c><see cref="AuthResponseJson.GrantType">grant-type</see>=<see cref="AuthResponseJson.GrantType">authorization-code</see></c>
	/// but does not include an
	/// <see cref="AuthResponseJson.Code">Authentication Code (AC)</see> or <see cref="AuthResponseJson.RedirectUri">Redirect URI</see>
	/// as required; see
	/// <see href="https://docs.vault.com/docs/v11-request-a-subscription#step-2">NetDocuments Documentation</see>.
	/// </exception>
	public static async Task<AuthResponseJson?> AuthenticateAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
	                                                              Application                                                                Application,
	                                                              IDictionary<string, string>                                                FormContent,
	                                                              CancellationToken                                                          Token = default)
	{
		// Stays null when the inputs are null or basic credentials cannot be built from the key
		// and secret.
		AuthResponseJson? ret = null;

		if (Application is not null && FormContent is not null)
		{
			// Returns null when the key or secret cannot form basic credentials, and the request
			// is then skipped.
			string? credentials = BasicAuthorization.TryGetValue(Application.Key, Application.Secret);

			if (credentials is not null)
			{
				// Captured before sending, so any expiry derived from this time is measured from
				// before the round trip and errs early.
				DateTimeOffset now = DateTimeOffset.Now;
				string         uri = Application.Shard.ApiHost.AbsoluteUri("/v1/OAuth/Token");

				/*
				POST
				https://api2-us.vault.com/v1/OAuth/Token
				Content-Type: application/x-www-form-urlencoded
				Authorization: Basic <Base64Encoded (Client ID:client secret)>
				grant-type=authorization-code&
				code=<authorization-code>&
				redirect_uri=<URIEncoded(your-return-uri)>
				*/

				IHttpRequestMessageBuilder http = HttpRequestMessageBuilders.Default
				                                                            .HttpPost()
				                                                            .Uri(uri)
				                                                            .UserAgent()
				                                                            .Accept()
				                                                            .BasicAuthorization(credentials)
				                                                            .FormContent(FormContent);

				// An error status returns null; for a success status, deserializing the body decides
				// the result.
				HttpResponseMessage response = await Sender.SendAsync(http, Token)
				                                           .DefaultAwait();
				if (!response.IsSuccessStatusCode)
					return null;
				string              content = await response.Content.ReadAsStringAsync(Token)
				                                            .DefaultAwait();

				// The now value passes in so the response can be stamped relative to the request
				// time.
				ret = AuthResponseJsons.Deserialize(content, now);
			} //if
		} //if

		return ret;
	} //AuthenticateAsync()

	/// <summary>
	/// Gets the <see cref="AuthResponseJson.AccessToken">Access Token</see> and
	/// <see cref="AuthResponseJson.RefreshToken">Refresh Token</see>
	/// for subsequent requests after logging in until, if given, the <paramref name="AuthCode">Authentication Code (AC)</paramref> expires.
	/// This method specifies the parameters of the HTTP POST Form Content
	/// as required by NetDocuments for this type of request; see
	/// <see href="https://docs.vault.com/docs/v11-request-a-subscription#step-2">NetDocuments Documentation</see>.
	/// </summary>
	/// <param name="AuthCode">The <see cref="AuthResponseJson.Code">Authorization Code (AC)</see> previously obtained by
	/// requesting an <see cref="AuthUriRequest">Authentication Code URI</see> obtained after logging in as a Windows Desktop User.
	/// This parameter is, effectively, a nonce and is only usable exactly once to retrieve tokens.
	/// </param>
	/// <param name="RedirectUri">(Optional) The <see cref="AuthResponseJson.RedirectUri">Redirect URI</see>
	/// you provided to the user.
	/// If you did not provide one when you opened the authorization page, you don't have to provide one to exchange the authorization code for a token.
	/// </param>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Token']"/>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Sender']"/>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Application']"/>
	/// <returns><inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/returns"/></returns>
	/// <exception cref="Exception"><inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/exception"/></exception>
	public static async Task<AuthResponseJson?> GetTokenAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
	                                                          Application                                                                Application,
	                                                          string                                                                     RedirectUri,
	                                                          string                                                                     AuthCode,
	                                                          CancellationToken                                                          Token = default)
	{
		// A blank redirect URI or code skips the call and returns null, even though the
		// documentation calls the redirect optional.
		AuthResponseJson? ret = null;

		// Both values are required before any request goes out.
		if (RedirectUri.IsNotBlank() && AuthCode.IsNotBlank())
		{
			// Form keys come from AuthResponseJson constants so they match the names the token
			// endpoint expects.
			Dictionary<string, string> formContent = new Dictionary<string, string>
			                                         {
				                                         [AuthResponseJson.GrantTypeKey] = AuthResponseJson.AuthorizationCode,
				                                         [AuthResponseJson.CodeKey]      = AuthCode,
				                                         [AuthResponseJson.RedirectKey]  = RedirectUri,
			                                         };

			ret = await AuthenticateAsync(Sender, Application, formContent, Token)
			   .DefaultAwait();
		} //if

		return ret;
	} //GetTokenAsync()

	/// <summary>
	/// Refreshes the <see cref="AuthResponseJson.AccessToken">Access Token</see>
	/// for subsequent requests after logging in until it expires.
	/// This method specifies the parameters of the HTTP POST Form Content
	/// as required by NetDocuments for this type of request; see
	/// <see href="https://docs.vault.com/docs/nd-api-token-auth#id-2.-refresh-access-tokens-before-they-expire">NetDocuments Documentation</see>.
	/// </summary>
	/// <param name="RefreshToken">The (unexpired) <see cref="AuthResponseJson.RefreshToken">Refresh Token</see>
	/// to request a new <see cref="AuthResponseJson.AccessToken">Access Token</see>.
	/// A refresh token, unlike an authorization code, does not expire and is usable as long as the shard is correct.
	/// </param>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Token']"/>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Sender']"/>
	/// <inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/param[@name='Application']"/>
	/// <returns><inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/returns"/></returns>
	/// <exception cref="Exception"><inheritdoc cref="AuthenticateAsync(IHttpRequestMessageSender{IHttpRequestMessageBuilder,HttpResponseMessage},Application,IDictionary{string,string},CancellationToken)" path="/exception"/></exception>
	public static async Task<AuthResponseJson?> RefreshTokenAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
	                                                              Application                                                                Application,
	                                                              string                                                                     RefreshToken,
	                                                              CancellationToken                                                          Token = default)
	{
		// A blank refresh token skips the request and returns null.
		AuthResponseJson? ret = null;

		if (RefreshToken.IsNotBlank())
		{
			// The grant type value reuses the refresh token key constant, so one constant sets
			// both the grant type and the field name.
			Dictionary<string, string> formContent = new Dictionary<string, string>
			                                         {
				                                         [AuthResponseJson.GrantTypeKey]    = AuthResponseJson.RefreshTokenKey,
				                                         [AuthResponseJson.RefreshTokenKey] = RefreshToken,
			                                         };

			ret = await AuthenticateAsync(Sender, Application, formContent, Token)
			   .DefaultAwait();
		} //if

		return ret;
	} //RefreshTokenAsync()
} //Class AuthenticationEndpoint
