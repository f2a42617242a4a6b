namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Keeps the client's sign-in current: before the access token runs out it signs in again with
/// the refresh token, as the application that opened the session.
/// </summary>
public class ApiClientTokenRefreshService : TokenRefreshService<ApiClient, AuthResponseJson>
{
	public ApiClientTokenRefreshService(ApiClient ApiClient, AuthResponseJson AccessToken) : base(ApiClient, AccessToken)
	{
	}

	/// <summary>
	/// An answer without a refresh token, or a failed renewal, keeps the old sign-in.
	/// </summary>
	protected override async Task<AuthResponseJson> GetNewTokenAsync(ApiClient ApiClient, AuthResponseJson OldToken, CancellationToken Token)
	{
		AuthResponseJson? ret = null;
		if (AuthRequests.FromRefreshToken(ApiClient.Application, OldToken.Refresh_Token, OldToken.Code_Verifier) is { } Request)
		{
			ret = await AuthenticationEndpoint.AuthenticateAsync(Request, Token).DefaultAwait();
		}

		return ret ?? OldToken;
	}

	/// <summary>
	/// A minute before the access token runs out, so no request goes out with an expired one.
	/// </summary>
	protected override DateTimeOffset GetRefreshDate(AuthResponseJson Token)
		=> Token.Expires_At == DateTimeOffset.MaxValue ? DateTimeOffset.MaxValue : Token.Expires_At - TimeSpans.OneMinute;
}
