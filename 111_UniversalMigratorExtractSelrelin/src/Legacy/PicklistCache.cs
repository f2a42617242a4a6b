/*
 * Cache of Picklist records keyed by string id, built over LegacyDatabase.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class PicklistCache() : LegacyDatabaseDictionary<LegacyDatabase, string, Picklist>();
