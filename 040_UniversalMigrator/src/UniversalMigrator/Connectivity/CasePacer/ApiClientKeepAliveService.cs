/*
 * Supplies the keep-alive action for an ApiClient: a current-user request whose result is
 * discarded, run whenever the KeepAliveService base calls KeepAliveAsync.
 */
namespace UniversalMigrator.Connectivity.CasePacer
{

    internal class ApiClientKeepAliveService : KeepAliveService<ApiClient>
    {
        public ApiClientKeepAliveService(ApiClient ApiClient) : base(ApiClient)
        {
        }

        protected override async System.Threading.Tasks.Task KeepAliveAsync(ApiClient ApiClient)
        {
            await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
        }

    }

}
