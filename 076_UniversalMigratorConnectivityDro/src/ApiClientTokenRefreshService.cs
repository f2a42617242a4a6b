/*
 * Supplies the Dropbox rules to the generic token refresher: a token is due at its Expires_At, new
 * tokens come from the refresh exchange on AuthorizationEndpoint, and the maximum age depends on
 * the build type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Connectivity.DropBox;

internal class ApiClientTokenRefreshService : TokenRefreshService<ApiClient, ApiClientToken>
{
	public ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken Token) : base(ApiClient, Token)
	{
	}
	protected override TimeSpan GetMaxAge()
	{
		var ret = base.GetMaxAge();

		// The base value is replaced: one minute in debug builds and one hour otherwise.
		ret = Build.IsDebug ? TimeSpans.OneMinute : TimeSpans.OneHour;

		return ret;
	}
	/// <summary>
	/// A missing Expires_At maps to the earliest possible date.
	/// </summary>
	protected override DateTimeOffset GetRefreshDate(ApiClientToken Token) => Token.Expires_At ?? DateTimeOffset.MinValue;
	protected override async Task<ApiClientToken?> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken? OldToken, CancellationToken Token)
	{
		var newToken = await AuthorizationEndpoint.RefreshTokenAsync(ApiClient.Application, OldToken, Token).DefaultAwait();

		// If the exchange returns null, the old token is kept.
		return newToken ?? OldToken;
	}
}
