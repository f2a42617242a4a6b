/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long keys and Legacy.City values.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class CityCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.City>;
