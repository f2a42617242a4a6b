/*
 * Collects rate classes by querying active ones first, then inactive ones, yielding each result.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

class RateClassApiQuery : ApiQuery<RateClassJson>
{
    protected override async IAsyncEnumerable<RateClassJson> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
    {
        // The calls run one after another, so results arrive grouped by that flag.
        foreach (bool Active in new[] { true, false })
            foreach (RateClassJson Value in (await ApiClient.RateClass.GetAsync(Active, Token)).EmptyIfNull())
                yield return Value;
    }
}
