/*
 * Gives the ListApiCache base its account CSV rows by streaming ApiClient.AccountCsvs.ListAsync()
 * straight through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class AccountCsvApiCache : ListApiCache<AccountCsv>
{

    protected override IAsyncEnumerable<AccountCsv> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.AccountCsvs.ListAsync();

}
