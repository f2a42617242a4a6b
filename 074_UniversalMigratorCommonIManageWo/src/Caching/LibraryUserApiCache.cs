/*
 * Feeds a string-keyed cache with one library's users, listed under the user's customer id, plus a
 * lookup over that query.
 */
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Caching;

public class LibraryUserApiCache : ApiCache<string, LibraryUserJson>
{
    protected override IAsyncEnumerable<LibraryUserJson> GetValuesAsync
        (
            ApiClient ApiClient,
            UserJson User,
            LibraryJson Library
        ) => ApiClient.LibraryUser.ListAsync(User.Customer_Id, Library.Id);
}

public class LibraryUserApiCache_ById : AsyncLookup<string, LibraryUserJson, LibraryUserJson>.FromQuery<LibraryUserApiCache>
{
    /// <summary>
    /// Ids compare without regard to letter case, using invariant culture rules.
    /// </summary>
    protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
