/*
 * Keeps an ApiClient session in use. Each keep-alive call made by the base service fetches the
 * current user and discards the result.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

internal class ApiClientKeepAliveService
    : KeepAliveService<ApiClient>
{
    public ApiClientKeepAliveService(ApiClient ApiClient)
        : base(ApiClient) { }

    protected override async Task KeepAliveAsync(ApiClient ApiClient)
    {
        await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
    }
}
