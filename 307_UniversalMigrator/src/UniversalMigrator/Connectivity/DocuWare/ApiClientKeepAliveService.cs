/*
 * Keeps a client's session in use by periodically fetching the current user, with every error
 * passed to Ignore and discarded.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

internal class ApiClientKeepAliveService(ApiClient ApiClient) : KeepAliveService<ApiClient>(ApiClient)
{
    protected override async Task KeepAliveAsync(ApiClient ApiClient)
    {
        try
        {
            await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
        }
        catch (Exception E)
        {
            E.Ignore();
        }
    }

}
