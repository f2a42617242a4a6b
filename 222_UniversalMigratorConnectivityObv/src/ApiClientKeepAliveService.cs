/*
 * Supplies the keep-alive action for an ApiClient: request the current user and ignore any
 * exception that request throws.
 */
namespace UniversalMigrator.Connectivity.Obvano;

internal class ApiClientKeepAliveService(ApiClient ApiClient) : KeepAliveService<ApiClient>(ApiClient)
{
    protected override async Task KeepAliveAsync(ApiClient ApiClient)
    {
        try
        {
            await ApiClient.Users.GetCurrentUserAsync();
        }
        catch (Exception Caught)
        {
            Caught.Ignore();
        }
    }
}
