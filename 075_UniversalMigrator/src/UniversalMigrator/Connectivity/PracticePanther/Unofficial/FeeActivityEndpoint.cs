/*
 * Lists fee activities by binding the inherited JSON endpoint to the shard's fee activity list
 * path.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class FeeActivityEndpoint : JsonEndpoint<FeeActivityListJson>
{
    public FeeActivityEndpoint(ApiClient ApiClient)
        : base(ApiClient,ApiClient.Shard.ActivityFeeListApi)
    {
    }
}
