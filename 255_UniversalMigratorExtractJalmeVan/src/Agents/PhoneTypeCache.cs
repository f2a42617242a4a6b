/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long keys and Legacy.PhoneType values.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class PhoneTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.PhoneType>;
