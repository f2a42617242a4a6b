/*
 * Gives the ListApiCache base its user list entries by streaming ApiClient.Users.ListAsync()
 * straight through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class UserListApiCache : ListApiCache<UserListJson>
{

    protected override IAsyncEnumerable<UserListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Users.ListAsync();

}
