/*
 * Indexes the PickListItem1 cache by its nullable PickList_Id: GetValuesAsync hands the whole
 * cache to AsyncLookup, and GetId gives each key.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PickListItemCache_ByPickListId : AsyncLookup<long?, PickListItem1>
{
    public required PickListItemCache Cache { protected get; init; }

    protected override long? GetId(PickListItem1 Input)
        => Input.PickList_Id;

    protected override IAsyncEnumerable<PickListItem1> GetValuesAsync()
        => Cache;
}
