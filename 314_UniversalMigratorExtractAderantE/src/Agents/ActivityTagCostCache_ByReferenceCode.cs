/*
 * Indexes the ActivityTagCost cache by ReferenceCode: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagCostCache_ByReferenceCode : AsyncLookup<string, ActivityTagCost>
{
    public required ActivityTagCostCache Cache { protected get; init; }

    protected override string GetId(ActivityTagCost Input)
        => Input.ReferenceCode;

    protected override IAsyncEnumerable<ActivityTagCost> GetValuesAsync()
        => Cache;
}
