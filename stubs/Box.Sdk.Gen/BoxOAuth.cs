// Stands in for Box.Sdk.Gen's IAuthentication, BoxOAuth and OAuthConfig (Box.Sdk.Gen, not served): an
// OAuth 2.0 client whose token lives in a token storage and is renewed with its refresh token at
// Box's token endpoint.
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;

namespace Box.Sdk.Gen;

public interface IAuthentication
{
	/// <summary>
	/// The current token.
	/// </summary>
	Task<AccessToken> RetrieveTokenAsync(NetworkSession? networkSession = null);

	/// <summary>
	/// A new token in place of the current one.
	/// </summary>
	Task<AccessToken> RefreshTokenAsync(NetworkSession? networkSession = null);
}

public class OAuthConfig
{
	public string ClientId { get; }

	public string ClientSecret { get; }

	public ITokenStorage TokenStorage { get; }

	public OAuthConfig(string clientId, string clientSecret, ITokenStorage? tokenStorage = null)
	{
		ClientId = clientId;
		ClientSecret = clientSecret;
		TokenStorage = tokenStorage ?? new InMemoryTokenStorage();
	}
}

public class BoxOAuth : IAuthentication
{
	public OAuthConfig Config { get; }

	public BoxOAuth(OAuthConfig config)
	{
		Config = config;
	}

	/// <exception cref="BoxSdkException">The storage holds no token.</exception>
	public async Task<AccessToken> RetrieveTokenAsync(NetworkSession? networkSession = null)
		=> await Config.TokenStorage.GetAsync().ConfigureAwait(false)
			?? throw new BoxSdkException("Access and refresh tokens not available. Authenticate before making any API call first.");

	/// <summary>
	/// Trades the stored refresh token for a new token and stores that.
	/// </summary>
	/// <exception cref="BoxSdkException">The storage holds no refresh token.</exception>
	/// <exception cref="BoxApiException">Box refused the refresh token.</exception>
	public async Task<AccessToken> RefreshTokenAsync(NetworkSession? networkSession = null)
	{
		var Old = await Config.TokenStorage.GetAsync().ConfigureAwait(false);
		if (string.IsNullOrWhiteSpace(Old?.RefreshToken))
			throw new BoxSdkException("No refresh token is available to renew the access token.");

		var Token = await BoxNetwork.PostTokenFormAsync(new Dictionary<string, string>
		{
			["grant_type"] = "refresh_token",
			["refresh_token"] = Old.RefreshToken,
			["client_id"] = Config.ClientId,
			["client_secret"] = Config.ClientSecret,
		}).ConfigureAwait(false);

		await Config.TokenStorage.StoreAsync(Token).ConfigureAwait(false);

		return Token;
	}
}
