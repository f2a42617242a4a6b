/*
 * Gives the ListApiCache base its feed entries by streaming ApiClient.Feed.ListAsync() straight
 * through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class FeedListApiCache : ListApiCache<FeedListJson>
{

    protected override IAsyncEnumerable<FeedListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Feed.ListAsync();

}
