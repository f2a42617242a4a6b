/*
 * Gives the ListApiCache base its time activity entries by streaming
 * ApiClient.TimeActivities.ListAsync() straight through, with no filtering or reshaping at all.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class TimeActivityListApiCache : ListApiCache<TimeActivityListJson>
{

    protected override IAsyncEnumerable<TimeActivityListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.TimeActivities.ListAsync();

}
