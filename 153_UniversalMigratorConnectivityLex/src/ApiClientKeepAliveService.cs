/*
 * Supplies the keep-alive action for an ApiClient: a current-user request whose exceptions are
 * swallowed, so a failed ping does not throw.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
{
    public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient) { }

    protected override async Task KeepAliveAsync(ApiClient ApiClient)
    {
        try
        {
            await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
        }
        catch (Exception Ex)
        { Ex.Ignore(); }
    }
}
