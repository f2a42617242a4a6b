/*
 * Supplies the Google-specific rules for the shared token refresh base: how long a token may be
 * kept, when it is due for refresh, and how a new one is fetched with the stored refresh token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Google;

internal class ApiClientTokenRefreshService(ApiClient ApiClient, AuthorizationResponseJson Token) : TokenRefreshService<ApiClient, AuthorizationResponseJson>(ApiClient, Token)
{
    protected override TimeSpan GetMaxAge()
    {
        var ret = base.GetMaxAge();
        // Debug builds use one minute and other builds one hour, whatever the base returned.
        ret = Build.IsDebug
            ? TimeSpans.OneMinute
            : TimeSpans.OneHour;
        return ret;
    }

    protected override DateTimeOffset GetRefreshDate(AuthorizationResponseJson Token)
    {
        // Without an Expires_At the refresh is due ten minutes from now; with one, it is due at
        // the expiry itself.
        var ret = DateTimeOffset.Now.AddMinutes(10);
        if (Token.Expires_At is { } expiry)
        {
            ret = expiry;
        }

        return ret;
    }

    protected override async Task<AuthorizationResponseJson> GetNewTokenAsync(ApiClient ApiClient, AuthorizationResponseJson OldToken, CancellationToken Token)
    {
        AuthorizationResponseJson? ret = null;
        if (OldToken.Refresh_Token is { } refreshToken
            && ApiClient.Application is { } application)
        {
            ret = await AuthorizationEndpoint.GetRefreshTokenResponseAsync(application, refreshToken, Token).DefaultAwait();
        }

        // Throws when the old token has no refresh token, the client has no Application, or the
        // endpoint returns null.
        if (ret == null) throw new InvalidOperationException();
        return ret;
    }
}
