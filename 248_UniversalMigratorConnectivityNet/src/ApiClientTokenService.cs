/*
 * Supplies new access tokens to the base refresh service by exchanging the old token's refresh
 * token. It reports the token's Expires_At unchanged as the refresh date.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public class ApiClientTokenService(ApiClient ApiClient, AuthResponseJson AccessToken) : TokenRefreshService<ApiClient, AuthResponseJson>(ApiClient, AccessToken)
{
	protected override
		async
		Task<AuthResponseJson>
		GetNewTokenAsync(
			ApiClient ApiClient,
			AuthResponseJson OldToken,
			CancellationToken Token)
	{
		AuthResponseJson? AccessToken = null;

		if (OldToken.Refresh_Token is { } RefreshToken)
		{
			AccessToken = await AuthenticationEndpoint.RefreshTokenAsync(ApiClient.DefaultSender, ApiClient.Application, RefreshToken, Token);
		}

		// A missing refresh token and a null refresh result both end in InvalidOperationException.
		if (AccessToken is null)
		{
			throw new InvalidOperationException();
		}

		return
			AccessToken;
	}

	protected override
		DateTimeOffset
		GetRefreshDate(
			AuthResponseJson Token)
	{
		return Token.Expires_At;
	}
}
