namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// Renews the client's token with its refresh token when the token expires; a token without an
/// expiry is never renewed.
/// </summary>
internal class ApiClientTokenRefreshService(ApiClient ApiClient, AuthorizationResponseJson Token) : TokenRefreshService<ApiClient, AuthorizationResponseJson>(ApiClient, Token)
{
	protected override DateTimeOffset GetRefreshDate(AuthorizationResponseJson Token) => Token?.Expires_At ?? DateTimeOffset.MaxValue;

	/// <summary>
	/// Null (the old token is kept) without an application or a refresh token.
	/// </summary>
	protected override async Task<AuthorizationResponseJson> GetNewTokenAsync(ApiClient ApiClient, AuthorizationResponseJson OldToken, CancellationToken Token)
		=> await AuthorizationEndpoint.GetRefreshTokenResponseAsync(ApiClient.Application, OldToken?.Refresh_Token, Token).DefaultAwait();
}
