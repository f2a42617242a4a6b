/*
 * Gives the ListApiCache base its expense activity entries by streaming
 * ApiClient.ExpenseActivities.ListAsync() straight through, with no filtering or reshaping at all.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class ExpenseActivityListApiCache : ListApiCache<ExpenseActivityListJson>
{

    protected override IAsyncEnumerable<ExpenseActivityListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.ExpenseActivities.ListAsync();

}
