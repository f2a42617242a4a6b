/*
 * Declares caches for picklists and picklist items, and a lookup that groups the item cache's
 * items by their nullable PicklistId.
 */
namespace UniversalMigrator.Extract.Needles.Legacy;

internal class PicklistCache : LegacyDatabaseDictionary<LegacyDatabase, (long ClientId, long CustomFieldDefinitionId), Picklist>;

internal class PicklistItemCache : LegacyDatabaseDictionary<LegacyDatabase, (long CustomFieldDefinitionId, long Number), PicklistItem>;

internal class PicklistItemCache_ByPicklistId : AsyncLookup<(long CustomFieldDefinitionId, long Number)?,
    PicklistItem, PicklistItem>.FromQuery<PicklistItemCache>
{
    protected override (long CustomFieldDefinitionId, long Number)? GetId(PicklistItem Input) => Input.PicklistId;
}
