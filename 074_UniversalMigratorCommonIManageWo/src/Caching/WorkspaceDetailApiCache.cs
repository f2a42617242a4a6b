/*
 * Fetches full details for each workspace in the summary cache, one item request each under the
 * web-request limit. Workspaces whose fetch returns null are dropped.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class WorkspaceDetailApiCache : ApiCache<string, WorkspaceJson>
{
    public required WorkspaceSummaryApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<WorkspaceJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            Cache.SafeValues.ToAsyncEnumerable().ConvertAsync(x => ApiClient.Workspace.Item(User.Customer_Id, Library.Id, x.Id).SafeGetItemAsync(), () => AgentConcurrency.WebRequests).WhereIsNotNull();
}
