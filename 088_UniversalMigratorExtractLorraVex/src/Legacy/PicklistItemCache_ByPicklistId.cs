/*
 * Async lookup over PicklistItemCache's items, keyed by each item's PicklistId, so all items of
 * one picklist share a key.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class PicklistItemCache_ByPicklistId : AsyncLookup<string, PicklistItem, PicklistItem>.FromQuery<PicklistItemCache>
	{
		protected override string GetId(PicklistItem Input)
			=> Input.PicklistId;
	}
}
