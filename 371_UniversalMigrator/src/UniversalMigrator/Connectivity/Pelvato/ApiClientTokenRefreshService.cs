/*
 * Supplies this API's hooks to the generic refresh service. The refresh date is the token's
 * expiry, or MinValue when it has none. A refresh that returns null keeps the old token.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

internal class ApiClientTokenRefreshService(ApiClient ApiClient, ApiClientToken? AccessToken) : TokenRefreshService<ApiClient, ApiClientToken>(ApiClient, AccessToken)
{
    protected override System.DateTimeOffset GetRefreshDate(ApiClientToken Token) => Token.Expires_At ?? System.DateTimeOffset.MinValue;
    protected override async System.Threading.Tasks.Task<ApiClientToken> GetNewTokenAsync(ApiClient ApiClient, ApiClientToken OldToken, System.Threading.CancellationToken Token) => await ApiClient.Authentication.RefreshAsync(OldToken, Token).DefaultAwait() ?? OldToken;
}
