
/*
 * Gives the refresh service base class two things: how to get a new token for an ApiClient and
 * when the current one is due.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

internal class ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken AccessToken) : TokenRefreshService<ApiClient, ApiClientToken>(ApiClient, AccessToken)
{
    protected override async Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, CancellationToken Token)
    {
        ApiClientToken? Result = null;

        if (ApiClient.Application is { } A)
            Result = await A.ToAuthClient().GetRefreshTokenAsync(OldToken.Refresh_Token, Token);

        // When the client has no Application, or the refresh returns null, the old token is kept.
        Result ??= OldToken;

        return Result;
    }

    protected override DateTimeOffset GetRefreshDate(ApiClientToken Token)
    {
        // A token with no expiry maps to MinValue, a date already in the past.
        return Token.AccessToken_ExpiresAt ?? DateTimeOffset.MinValue;
    }
}
