namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// The custom picklists, by id.
/// </summary>
internal class CustomPicklistLabelCache : LegacyDatabaseDictionary<LegacyDatabase, long, CustomPicklistLabel>
{
}
