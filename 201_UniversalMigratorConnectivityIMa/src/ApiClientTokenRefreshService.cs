/*
 * Keeps an ApiClient's token current by giving the generic TokenRefreshService three policies: a
 * maximum token age, the date a token falls due, and how a replacement is obtained. Only OAuth
 * tokens that carry a refresh token are renewed, through the authentication endpoint. Every other
 * token is handed back unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class ApiClientTokenRefreshService
  : TokenRefreshService<ApiClient,ApiClientToken>
{
  #region Constructors

  public ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken AccessToken)
    : base(ApiClient,AccessToken)
  {
  }
  #endregion Constructors

  #region Implementation

  protected override TimeSpan GetMaxAge()
  {
    var result = TimeSpans.OneHour;

    // Debug builds use one minute instead of one hour.
    if (Build.IsDebug)
    {
      result = TimeSpans.OneMinute;
    }

    return result;
  }
  protected override async Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken Token)
  {
    var result = default(ApiClientToken);

    if (OldToken is OAuthApiClientToken oOld
      && oOld.RefreshToken is not null
      && ApiClient.Application is ApiClientApplication oApp)
    {
      // If the response has no access token, Create returns null and the old token is kept.
      result = ApiClientTokens.Create(await AuthenticationEndpoint.AuthorizeRefreshTokenAsync(ApiClient.Shard,
        oApp,oOld.RefreshToken,Token).DefaultAwait())
          ?? OldToken;
    }
    else
    {
      result = OldToken;
    }

    // Reached only when OldToken itself was null.
    if (result is null)
    {
      throw new InvalidOperationException();
    }

    return result;
  }
  protected override DateTimeOffset GetRefreshDate(ApiClientToken Token)
  {
    var result = DateTimeOffset.MaxValue;

    // Non-OAuth tokens get DateTimeOffset.MaxValue, so they never reach a refresh date.
    if (Token is OAuthApiClientToken oClientToken)
    {
      result = oClientToken.Expires_At;
    }

    return result;
  }
  #endregion Implementation
}
