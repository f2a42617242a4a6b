/*
 * Renews API client tokens by redeeming an OAuth refresh token at the client's authentication
 * endpoint, and keeps the old token when renewal is impossible or yields nothing. The refresh date
 * comes from an OAuth token's expiry. The maximum age is one hour, or one minute in debug builds.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public class ApiClientTokenRefreshService : TokenRefreshService<ApiClient, ApiClientToken>
{
	#region CONSTRUCTORS AND FACTORIES

	public ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken AccessToken) : base(ApiClient, AccessToken) { }

	protected override async Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken Token)
	{
		ApiClientToken ret = null;

		if (OldToken is OAuthApiClientToken {RefreshToken: String refreshToken, } && ApiClient.Application is { } appli)
			ret = ApiClientTokens.Create(await ApiClient.Authentication.AuthorizeRefreshTokenAsync(appli, refreshToken, Token)) ?? OldToken;

		else
			ret = OldToken;

		// This throws only when OldToken was null, because every other path ends with a token.
		return ret ?? throw new InvalidOperationException();
	}

	#endregion

	protected override TimeSpan GetMaxAge()
	{
		var ret = TimeSpans.OneHour;

		if (System.Diagnostics.Build.IsDebug)
			ret = TimeSpans.OneMinute;

		return ret;
	}

	protected override DateTimeOffset GetRefreshDate(ApiClientToken Token)
	{
		var ret = DateTimeOffset.MaxValue;

		if (Token is OAuthApiClientToken oac)
			ret = oac.Expires_At;

		return ret;
	}
}
