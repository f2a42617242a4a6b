/*
 * Gives the ListApiCache base its fee activity entries by streaming
 * ApiClient.FeeActivities.ListAsync() straight through, with no filtering or reshaping at all.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class FeeActivityListApiCache : ListApiCache<FeeActivityListJson>
{

    protected override IAsyncEnumerable<FeeActivityListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.FeeActivities.ListAsync();

}
