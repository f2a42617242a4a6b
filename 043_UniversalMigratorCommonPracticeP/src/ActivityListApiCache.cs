/*
 * Gives the ListApiCache base its activity list entries by streaming
 * ApiClient.Activities.ListAsync() straight through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class ActivityListApiCache : ListApiCache<ActivityListJson>
{

    protected override IAsyncEnumerable<ActivityListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Activities.ListAsync();

}
