/*
 * Keeps an ApiClient's token fresh by giving the shared TokenRefreshService the ZenleVik rules:
 * when a token falls due, how old it may get, and how a replacement is fetched through
 * AuthorizationEndpoint with the old token's refresh token.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

internal class ApiClientTokenRefreshService
    : TokenRefreshService<ApiClient, AuthorizationResponseJson>
{
    public ApiClientTokenRefreshService(ApiClient ApiClient, AuthorizationResponseJson Token)
        : base(ApiClient, Token) { }

    protected override TimeSpan GetMaxAge()
    {
        TimeSpan result = base.GetMaxAge();

        // The base maximum age is replaced with one minute in debug builds and one hour otherwise.
        result = Build.IsDebug
            ? TimeSpans.OneMinute
            : TimeSpans.OneHour;

        return result;
    }

    protected override DateTimeOffset GetRefreshDate(AuthorizationResponseJson? Token)
    {
        DateTimeOffset result;

        DateTimeOffset now = DateTimeOffset.Now;

        // Default to 10 minutes from now.
        result = now.AddMinutes(10);

        // Expires_At takes precedence over the JWT exp claim; when neither gives a date, the
        // refresh falls due ten minutes from now.
        if (Token?.Expires_At is DateTimeOffset expiresAt)
        {
            result = expiresAt;
        }
        else if (Token?.Access_Token is String accessToken)
        {
            result = Jwt.Parse(accessToken).TryGetExp() ?? result;
        }

        return result;
    }

    protected override async Task<AuthorizationResponseJson> GetNewTokenAsync(ApiClient ApiClient, AuthorizationResponseJson? OldToken, CancellationToken Token)
    {
        AuthorizationResponseJson? result = null;
        String? refreshToken = OldToken.Refresh_Token;

        if (refreshToken is not null
            && ApiClient.Application is Application app)
        {
            result = await AuthorizationEndpoint.GetRefreshTokenResponseAsync(app, refreshToken, Token).DefaultAwait();
        }

        // Throws InvalidOperationException when there is no refresh token or no Application, or
        // when the endpoint returns null.
        if (result is null)
            throw new InvalidOperationException();

        return result;
    }
}
