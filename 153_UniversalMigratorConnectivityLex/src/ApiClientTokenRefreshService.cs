/*
 * Supplies the token rules for the shared refresh base class. When the current token is an OAuth
 * token with a refresh token, it asks Cognito for a new token; otherwise it keeps the old one.
 * Sessions are capped at one hour, or one minute in debug builds, and the refresh date follows the
 * token's expiry.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public class ApiClientTokenRefreshService : TokenRefreshService<ApiClient, ApiClientToken>
{
    public ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken AccessToken) : base(ApiClient, AccessToken)
    {
    }

    protected override async Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken Token)
    {
        ApiClientToken? ret = null;
        if (OldToken is OAuthApiClientToken o && o.RefreshToken is String refreshToken)
        {
            // If the refresh returns nothing usable, Create yields null and the old token is kept,
            // so a failed refresh does not clear the session.
            ret = ApiClientTokens.Create(await AuthenticationEndpoint.AuthorizeRefreshTokenAsync(ApiClient.Shard, refreshToken, Token)) ?? OldToken;
        }
        else
        {
            ret = OldToken;
        }

        if (ret is null)
        {
            throw new InvalidOperationException();
        }
        else
        {
            return ret;
        }
    }

    protected override TimeSpan GetMaxAge()
    {
        TimeSpan ret = TimeSpans.OneHour;
        if (Build.IsDebug)
        {
            ret = TimeSpans.OneMinute;
        }
        return ret;
    }

    protected override DateTimeOffset GetRefreshDate(ApiClientToken Token)
    {
        // Tokens that are not OAuth, and so have no expiry, get no date-driven refresh.
        DateTimeOffset ret = DateTimeOffset.MaxValue;
        if (Token is OAuthApiClientToken o)
        {
            ret = o.Expires_At;
        }
        return ret;
    }
}
