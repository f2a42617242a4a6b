/*
 * Indexes the ActivityTagTaskSet cache by ReferenceCode: GetValuesAsync hands the whole cache to
 * AsyncLookup as its values, and GetId gives each key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagTaskCache_ByReferenceCode : AsyncLookup<string, ActivityTagTaskSet>
{
    public required ActivityTagTaskCache Cache { protected get; init; }

    protected override string GetId(ActivityTagTaskSet Input)
        => Input.ReferenceCode;

    protected override IAsyncEnumerable<ActivityTagTaskSet> GetValuesAsync()
        => Cache;
}
