/*
 * Indexes the ActivityTagPhase cache by ReferenceCode: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagPhaseCache_ByReferenceCode : AsyncLookup<string, ActivityTagPhase>
{
    public required ActivityTagPhaseCache Cache { protected get; init; }

    protected override string GetId(ActivityTagPhase Input)
        => Input.ReferenceCode;

    protected override IAsyncEnumerable<ActivityTagPhase> GetValuesAsync()
        => Cache;
}
