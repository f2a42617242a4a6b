// Stands in for Intuit.Ipp.OAuth2PlatformClient (IppDotNetSdkForQuickBooksApiV3, not served): OAuth2Client,
// DiscoveryResponse, OidcScopes and TokenResponse. Builds the sign-in link and trades a code or a refresh token for
// tokens at the token endpoint over HttpClient.
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Intuit.Ipp.OAuth2PlatformClient;

public enum OidcScopes
{
	Accounting,
	Payment,
	Payroll,
	TimeTracking,
	Benefits,
	Profile,
	Email,
	Phone,
	Address,
	OpenId,
	IntuitName,
}

public static class OidcScopesExtensions
{
	/// <summary>
	/// The scope's name as the authorization server knows it.
	/// </summary>
	public static string GetStringValue(this OidcScopes This) => This switch
	{
		OidcScopes.Accounting => "com.intuit.quickbooks.accounting",
		OidcScopes.Payment => "com.intuit.quickbooks.payment",
		OidcScopes.Payroll => "com.intuit.quickbooks.payroll",
		OidcScopes.TimeTracking => "com.intuit.quickbooks.payroll.timetracking",
		OidcScopes.Benefits => "com.intuit.quickbooks.payroll.benefits",
		OidcScopes.Profile => "profile",
		OidcScopes.Email => "email",
		OidcScopes.Phone => "phone",
		OidcScopes.Address => "address",
		OidcScopes.OpenId => "openid",
		OidcScopes.IntuitName => "intuit_name",
		_ => This.ToString(),
	};
}

public class DiscoveryResponse
{
	public string? AuthorizeEndpoint { get; set; }
	public string? TokenEndpoint { get; set; }
}

/// <summary>
/// An OpenID sign-in's id_token is not read; the SDK's TokenResponse gives it as IdentityToken.
/// </summary>
public class TokenResponse
{
	[JsonPropertyName("access_token")] public string? AccessToken { get; set; }
	[JsonPropertyName("refresh_token")] public string? RefreshToken { get; set; }
	[JsonPropertyName("token_type")] public string? TokenType { get; set; }
	[JsonPropertyName("expires_in")] public long AccessTokenExpiresIn { get; set; }
	[JsonPropertyName("x_refresh_token_expires_in")] public long RefreshTokenExpiresIn { get; set; }
	[JsonPropertyName("error")] public string? Error { get; set; }
	[JsonIgnore] public bool IsError => !string.IsNullOrEmpty(Error);
}

public class OAuth2Client
{
	internal const string TokenEndpoint = "https://oauth.platform.intuit.com/oauth2/v1/tokens/bearer";
	internal const string AuthorizeEndpoint = "https://appcenter.intuit.com/connect/oauth2";

	private static HttpClient Http { get; } = new();

	public string ClientID { get; }
	public string ClientSecret { get; }
	public string RedirectURI { get; }
	public string ApplicationEnvironment { get; }
	public DiscoveryResponse DiscoveryDoc { get; }
	public Serilog.ILogger? CustomLogger { get; set; }

	/// <summary>
	/// The environment is "sandbox", "production" or the authorization address itself.
	/// </summary>
	public OAuth2Client(string clientID, string clientSecret, string redirectURI, string environment)
	{
		ClientID = clientID;
		ClientSecret = clientSecret;
		RedirectURI = redirectURI;
		ApplicationEnvironment = environment;
		// Both endpoints are fixed here, where the SDK reads them from Intuit's discovery document
		// for the sandbox or production environment; those two names pick the same endpoints in
		// this stub.
		DiscoveryDoc = new()
		{
			AuthorizeEndpoint = Uri.IsWellFormedUriString(environment, UriKind.Absolute) ? environment : AuthorizeEndpoint,
			TokenEndpoint = TokenEndpoint,
		};
	}

	public string GetAuthorizationURL(List<OidcScopes> scopes, string state)
	{
		string Scopes = Uri.EscapeDataString(string.Join(" ", scopes.Select(x => x.GetStringValue())));

		return $"{DiscoveryDoc.AuthorizeEndpoint}?client_id={ClientID}&scope={Scopes}&redirect_uri={Uri.EscapeDataString(RedirectURI)}&response_type=code&state={state}";
	}

	public Task<TokenResponse> GetBearerTokenAsync(string code, CancellationToken cancellationToken = default) =>
		RequestTokenAsync([new("grant_type", "authorization_code"), new("code", code), new("redirect_uri", RedirectURI)], cancellationToken);

	public Task<TokenResponse> RefreshTokenAsync(string refreshToken, CancellationToken cancellationToken = default) =>
		RequestTokenAsync([new("grant_type", "refresh_token"), new("refresh_token", refreshToken)], cancellationToken);

	/// <summary>
	/// Posts the grant with the application's key and secret as basic credentials; an error answer
	/// comes back as a response whose Error is set.
	/// </summary>
	private async Task<TokenResponse> RequestTokenAsync(IEnumerable<KeyValuePair<string, string>> Values, CancellationToken Token)
	{
		using HttpRequestMessage Request = new(HttpMethod.Post, DiscoveryDoc.TokenEndpoint) { Content = new FormUrlEncodedContent(Values) };
		Request.Headers.Accept.ParseAdd("application/json");
		Request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes($"{ClientID}:{ClientSecret}")));

		using HttpResponseMessage Response = await Http.SendAsync(Request, Token);
		string Body = await Response.Content.ReadAsStringAsync(Token);

		TokenResponse Result;
		try
		{
			Result = JsonSerializer.Deserialize<TokenResponse>(Body) ?? new();
		}
		catch (JsonException)
		{
			Result = new();
		}

		if (!Response.IsSuccessStatusCode && !Result.IsError)
			Result.Error = $"{(int)Response.StatusCode} {Response.ReasonPhrase}";

		CustomLogger?.Debug("Token request answered {Status}", (int)Response.StatusCode);

		return Result;
	}
}
