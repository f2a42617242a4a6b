/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long keys and Legacy.StatusType values.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class StatusTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.StatusType>;
