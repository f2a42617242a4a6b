/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long keys and Legacy.User values.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.User>;
