/*
 * Trades the client's current access token for a token issued to another application on the same
 * shard. GetTokenAsync runs a fixed chain of steps. It authenticates through the swap application,
 * then posts a refresh payload to get a swap session id. It calls AppConnect, whose auth cookie
 * gives a pass-through sid. It sends two consent requests, then an authorize request whose
 * returned code is redeemed with PKCE. Each step runs only when the previous value is present, so
 * any missing value leaves the result null.
 */
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text.Json;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class TokenSwapEndpoint : Endpoint, ITokenSwapEndpoint
{
	public Task<AuthResponseJson?> GetTokenAsync(IEnumerable<Application> Applications, CancellationToken Token = default)
	{
		// A null application list is treated as empty before the entry for the client's shard is
		// picked.
		var App = Applications.EmptyIfNull().ForShard(this.ApiClient.Shard);

		return this.GetTokenAsync(App, Token);
	}

	public async Task<AuthResponseJson?> GetTokenAsync(Application? Application, CancellationToken Token = default)
	{
		AuthResponseJson? ret = default;

		var AccessToken = this.ApiClient.GetAccessToken();
		var AccessTokenInfo = ApiClientToken.TryParse(AccessToken.Token);
		var Shard = this.ApiClient.Shard;

		// AppSwap is the application that performs the swap; when none exists for this shard, no
		// later step runs and null is returned.
		var AppSwap = Applications.AppSwap.ForShard(Shard);

		// Get Swap Token
		AuthResponseJson? SwapToken = default;
		if(Application != null && AppSwap != null)
		{
			SwapToken = await this.GetSwapTokenAsync(AccessToken, AppSwap, Application, Token);
		}

		String? SwapSessionId = default;
		if(Application != null && SwapToken != null)
		{
			SwapSessionId = await this.GetSwapSessionIdAsync(AccessToken, SwapToken, Application, Token);
		}

		// SessionId goes into the AppConnect query as auth_nonce. Pkce is made once here so the
		// consent and authorize URIs carry the same challenge and the final code exchange sends
		// the matching verifier.
		var SessionId = Guid.NewGuid();
		var Pkce = PkceValues.CreateRandom();

		String? PassThroughSid = default;
		if(Application != null && SwapSessionId.IsNotBlank() && AccessTokenInfo != null)
		{
			PassThroughSid = await this.GetPassthroughSidAsync(Shard, Application, SessionId, SwapSessionId, AccessTokenInfo, Token);
		}

		// The consent GET, the consent POST and the authorize call run in this order, all using
		// the same pass-through sid cookie; the consent responses are discarded.
		if(Application != null && PassThroughSid.IsNotBlank())
		{
			await this.GetConsent1Async(Application, Pkce, PassThroughSid, Token);
		}

		if(Application != null && PassThroughSid.IsNotBlank())
		{
			await this.GetConsent2Async(Application, Pkce, PassThroughSid, Token);
		}

		if(Application != null && PassThroughSid.IsNotBlank())
		{
			ret = await this.AuthorizeAsync(Application, Pkce, PassThroughSid, Token);
		}

		return ret;
	}

	protected async Task<AuthResponseJson?> GetSwapTokenAsync(AccessToken AccessToken, Application AppSwap, Application NewApp, CancellationToken Token)
	{
		var Data = new TokenSwapAuthRequest
		{
			Application = AppSwap,
			AccessToken = AccessToken.Token,
			NewClientId = NewApp.Key
		};

		var Result = await AuthenticationEndpoint.TryAuthenticateAsync(Data, Token);

		return Result;
	}

	protected async Task<String?> GetSwapSessionIdAsync(AccessToken AccessToken, AuthResponseJson SwapToken, Application NewApp, CancellationToken Token)
	{
		var UserInfoEndpoint = this.ApiClient.User;

		var UserInfo = await UserInfoEndpoint.GetCurrentUserAsync(Token);

		// This client serves the single POST below and is disposed when the method returns.
		using var Client = HttpClientFactory.Create();
		{ }

		String RefreshTokenJson, SwapSessionId;
		{
			// The payload bundles the swap refresh token, the current access token and the user's
			// firm and user ids, which are null if no user info came back. The payload is
			// serialised to JSON and then Base64 encoded.
			var RefreshToken = new Dictionary<String, Object?>
			{
				{ "prodType", "tokenswap" },
				{ "refresh_token", SwapToken.Refresh_Token },
				{ "access_token", AccessToken.Token },
				{ "firmId", UserInfo?.FirmId },
				{ "userId", UserInfo?.UserId },
				{ "appInfo", new Object() },
				{ "releases", new Object() }
			};

			RefreshTokenJson = Base64Encoding.EncodeStringAsString(JsonSerializer.Serialize(RefreshToken));
		}

		{
			var AppLogin = Applications.Addins.ForShard(this.ApiClient.Shard);

			// The POST goes to the redirect URI of the shard's Addins application, or to an empty
			// URI when there is none; "from" carries the new application's redirect URI.
			var Request = HttpRequestMessageBuilders.Default.HttpPost().Uri(AppLogin?.RedirectUri ?? String.Empty).BearerAuthorization(AccessToken.Token).JsonContent(
				new Dictionary<String, String>
				{
					{ "from", NewApp?.RedirectUri ?? String.Empty },
					{ "refreshToken", RefreshTokenJson }
				}
			);
			{ }

			var Response = await Client.SendAsync(Request, Token);
			{ }

			var ResponseText = await Response.Content.ReadAsStringAsync(Token);
			{ }

			// The body is read as a JSON string, so a response of "abc" in quotes yields abc.
			SwapSessionId = ConfiguredJsonSerializers.Default.Deserialize<String>(ResponseText);
		}

		return SwapSessionId;
	}

	protected async Task<String?> GetPassthroughSidAsync(Shard Shard, Application NewApp, Guid SessionId, String SwapSessionId, ApiClientToken AccessTokenInfo, CancellationToken Token)
	{
		// Its own cookie container collects the cookies the login host sets during the AppConnect
		// request, so they can be read back afterwards.
		var CookieJar = new CookieContainer();

		var Handler = HttpClientHandlers.Create();
		Handler.CookieContainer = CookieJar;

		var ClientRedirectUri = WebUtility.UrlEncode(NewApp.RedirectUri);

		using var Client = HttpClientFactory.Create(Handler);
		{
			// The redirect URI is URL-encoded before it goes into the query. The environment,
			// region and JTI come from the parsed access token.
			var Request = HttpRequestMessageBuilders.Default.HttpGet().Uri($"{Shard.Host_Login}/AppConnect?clientRedirectUri={ClientRedirectUri}&swapSessionId={SwapSessionId}&env={AccessTokenInfo.Environment}&region={AccessTokenInfo.Region}&auth_nonce={SessionId}&auth_plu1={AccessTokenInfo?.JTI}");
			{ }

			var Response = await Client.SendAsync(Request, Token);
			{ }
		}

		var ShardUri = new Uri(Shard.Host_Login);

		var PassThroughSidCookie = CookieJar.GetCookies(ShardUri)[ApiClientTokenNames.Cookie_Auth]!;

		// The pass-through sid is the decoded value of the auth cookie stored for the login host.
		var PassThroughSid = PassThroughSidCookie.GetDecodedValue();

		return PassThroughSid;
	}

	protected async Task GetConsent1Async(Application NewApp, PkceValue Pkce, String PassThroughSid, CancellationToken Token)
	{
		using var Client = HttpClientFactory.Create();
		{
			// GetAuthorizeUri already encodes the redirect URI inside it; encoding the whole URI
			// again makes it one value of the redirectUri parameter.
			var AuthorizeUri = WebUtility.UrlEncode(this.GetAuthorizeUri(NewApp, Pkce));
			{ }

			var Request = HttpRequestMessageBuilders.Default.HttpGet().Uri($"{NewApp.Shard.Host_Login}/{NewApp.Key}/connect/Consent?redirectUri={AuthorizeUri}").Cookie(ApiClientTokenNames.Cookie_Auth, PassThroughSid, acceptAfterDecode: true);
			{ }

			_ = await Client.SendAsync(Request, Token);
		}
	}

	protected async Task GetConsent2Async(Application NewApp, PkceValue Pkce, String PassThroughSid, CancellationToken Token)
	{
		using var Client = HttpClientFactory.Create();
		{
			var AuthorizeUri = WebUtility.UrlEncode(this.GetAuthorizeUri(NewApp, Pkce));
			{ }

			// This POST sends the form field userConsent=yes along with the pass-through sid
			// cookie.
			var Request = HttpRequestMessageBuilders.Default.HttpPost().Uri($"{NewApp.Shard.Host_Login}/Consent").Cookie(ApiClientTokenNames.Cookie_Auth, PassThroughSid, acceptAfterDecode: true).FormContent(
				("userConsent", "yes")
			);
			{ }

			_ = await Client.SendAsync(Request, Token);
		}
	}

	private String GetAuthorizeUri(Application NewApp, PkceValue Pkce)
	{
		var AuthorizeUri = WebUtility.UrlEncode(NewApp.RedirectUri);
		{ }

		// The query carries the PKCE challenge and method; nonce and state are fixed values.
		return $"{NewApp.Shard.Host_Login}/{NewApp.Key}/connect/authorize?redirect_uri={AuthorizeUri}&nonce=ABC&state=123&response_type=code&code_challenge={Pkce.Code_Challenge}&code_challenge_method={Pkce.Code_Challenge_Method}";
	}

	protected async Task<AuthResponseJson?> AuthorizeAsync(Application NewApp, PkceValue Pkce, String PassThroughSid, CancellationToken Token)
	{
		AuthResponseJson? ret = default;

		using var Client = HttpClientFactory.Create();
		{
			var AuthorizeUri = this.GetAuthorizeUri(NewApp, Pkce);
			{ }

			var Request = HttpRequestMessageBuilders.Default.HttpGet().Uri(AuthorizeUri).Cookie(ApiClientTokenNames.Cookie_Auth, PassThroughSid, acceptAfterDecode: true);
			{ }

			var Response = await Client.SendAsync(Request, Token);
			{ }

			// The code is read from the query of the last request URI, which is the URI reached
			// after any redirects, so redirect_uri?code=xyz gives xyz. A missing code becomes an
			// empty string, and the exchange is still attempted.
			var QueryParams = HttpUtility.ParseQueryString(Response.RequestMessage?.RequestUri?.Query ?? String.Empty);
			var Code = QueryParams["code"] ?? String.Empty;

			var CodeData = new CodeAuthRequest
			{
				Application = NewApp,
				Code = Code,
				Code_Verifier = Pkce.Code_Verifier
			};

			ret = await AuthenticationEndpoint.TryAuthenticateAsync(CodeData, Token);
		}

		return ret;
	}
}
