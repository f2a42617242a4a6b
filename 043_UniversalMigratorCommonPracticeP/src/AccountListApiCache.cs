/*
 * Gives the ListApiCache base its account list entries by streaming ApiClient.Accounts.ListAsync()
 * straight through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class AccountListApiCache : ListApiCache<AccountListJson>
{

    protected override IAsyncEnumerable<AccountListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Accounts.ListAsync();

}
