/*
 * Renews OAuth tokens when they reach Expires_At by sending their refresh token to
 * AuthorizationEndpoint through the client's DefaultSender. Other token types get
 * DateTimeOffset.MaxValue as their refresh date, so they never fall due.
 */
namespace UniversalMigrator.Connectivity.Cal;

public class ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken AccessToken) : TokenRefreshService<ApiClient, ApiClientToken>(ApiClient, AccessToken)
{
	protected override async Task<ApiClientToken?> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken? OldToken, CancellationToken Token)
	{
		if (OldToken is OAuthApiClientToken OAuthAccessToken &&
			OAuthAccessToken.RefreshToken is { } RefreshToken &&
			ApiClientTokens.Create(await AuthorizationEndpoint.AuthorizeRefreshTokenAsync(ApiClient.DefaultSender, ApiClient.Application, RefreshToken, Token)) is { } NewToken)
			return NewToken;
		// If the renewal yields no token, or the token is not OAuth, the old token is kept; a null
		// old token throws.
		return OldToken ?? throw new InvalidOperationException();
	}
	protected override TimeSpan GetMaxAge()
	{
		// The maximum age is one hour, or one minute in debug builds.
		var Ret = TimeSpans.OneHour;
		if (Build.IsDebug)
			Ret = TimeSpans.OneMinute;
		return Ret;
	}
	protected override DateTimeOffset GetRefreshDate(ApiClientToken Token)
	{
		var Ret = DateTimeOffset.MaxValue;
		if (Token is OAuthApiClientToken OAuthToken)
			Ret = OAuthToken.Expires_At;
		return Ret;
	}
}
