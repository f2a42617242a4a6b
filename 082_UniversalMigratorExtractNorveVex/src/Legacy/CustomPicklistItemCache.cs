namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// The custom picklist items, by id.
/// </summary>
internal class CustomPicklistItemCache : LegacyDatabaseDictionary<LegacyDatabase, long, CustomPicklistItem>
{
}
