/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long keys and Legacy.County values.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class CountyCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.County>;
