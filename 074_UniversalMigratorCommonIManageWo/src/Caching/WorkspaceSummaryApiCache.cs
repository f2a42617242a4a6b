/*
 * Caches a library's workspace summaries from one list query.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class WorkspaceSummaryApiCache : ApiCache<string, WorkspaceSummaryJson>
{
    protected override IAsyncEnumerable<WorkspaceSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            ApiClient.Workspace.List(User.Customer_Id, Library.Id);
}
