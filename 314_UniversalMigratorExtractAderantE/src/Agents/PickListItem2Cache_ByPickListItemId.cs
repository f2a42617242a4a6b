/*
 * Indexes the PickListItem2 cache by its nullable PickListItem1_Id: GetValuesAsync hands the whole
 * cache to AsyncLookup, and GetId gives each key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PickListItem2Cache_ByPickListItemId : AsyncLookup<long?, PickListItem2>
{
    public required PickListItem2Cache Cache { protected get; init; }

    protected override long? GetId(PickListItem2 Input)
        => Input.PickListItem1_Id;

    protected override IAsyncEnumerable<PickListItem2> GetValuesAsync()
        => Cache;
}
