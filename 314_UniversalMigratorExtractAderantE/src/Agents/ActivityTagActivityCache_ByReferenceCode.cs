/*
 * Indexes the ActivityTagActivitySet cache by ReferenceCode: GetValuesAsync hands the whole cache
 * to AsyncLookup as its values, and GetId gives each entry's key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagActivityCache_ByReferenceCode : AsyncLookup<string, ActivityTagActivitySet>
{
    public required ActivityTagActivityCache Cache { protected get; init; }

    protected override string GetId(ActivityTagActivitySet Input)
        => Input.ReferenceCode;

    protected override IAsyncEnumerable<ActivityTagActivitySet> GetValuesAsync()
        => Cache;
}
