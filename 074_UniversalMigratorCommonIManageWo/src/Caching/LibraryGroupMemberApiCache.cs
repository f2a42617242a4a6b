/*
 * Builds group membership for a library by listing the members of each group in the injected group
 * cache. The group lists run concurrently under the web-request limit.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class LibraryGroupMemberApiCache : ApiLookup<LibraryGroupJson, LibraryUserJson, (LibraryGroupJson? Group, LibraryUserJson? User)>
{
    public required LibraryGroupApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<(LibraryGroupJson? Group, LibraryUserJson? User)> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            Cache.SafeValues
                .Select(x => new { x, Query = ApiClient.LibraryGroupMember.List(User.Customer_Id, Library.Id, x.Id) })
                .Select(x => x.Query.Select(y => (Group: x.x, User: y)))
                .MergeAsync(() => AgentConcurrency.WebRequests);
}
