/*
 * This is an endpoint over the shared API client and declares no operations of its own.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase
{
    public class ActionEndpoint : InfrastructureEndpoint
    {
        public ActionEndpoint(ApiClientBase ApiClient) : base(ApiClient)
        {
        }
    }
}
