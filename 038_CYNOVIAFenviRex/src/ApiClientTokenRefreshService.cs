/*
 * Adapts the generic token refresh service to ApiClient tokens by supplying the refresh date and
 * the refresh call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

class ApiClientTokenRefreshService(
	ApiClient ApiClient,
	ApiClientToken Token)
	: TokenRefreshService<ApiClient, ApiClientToken>(ApiClient, Token)
{
	protected override TimeSpan GetMaxAge()
	{
		return base.GetMaxAge();
	}

	protected override DateTimeOffset GetRefreshDate(ApiClientToken Token)
	{
		// A token without Expires_At gets DateTimeOffset.MinValue, a date already past.
		return Token.Expires_At ?? DateTimeOffset.MinValue;
	}

	protected override async Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken Token)
	{
		// A null refresh result keeps the old token.
		return await AuthenticationEndpoint.RefreshTokenAsync(ApiClient.Application!, OldToken.Refresh_Token!) ?? OldToken;
	}
}
