/*
 * Feeds a string-keyed cache with one library's groups, listed through the client under the user's
 * customer id.
 */
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Caching;

public class LibraryGroupApiCache : ApiCache<string, LibraryGroupJson>
{
    protected override IAsyncEnumerable<LibraryGroupJson> GetValuesAsync
        (
            ApiClient ApiClient,
            UserJson User,
            LibraryJson Library
        ) => ApiClient.LibraryGroup.List(User.Customer_Id, Library.Id);
}
