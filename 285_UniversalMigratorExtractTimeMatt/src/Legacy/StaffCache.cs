/*
 * Caches staff records loaded from the legacy database, keyed by string.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal class StaffCache : LegacyDatabaseDictionary<LegacyDatabase, string, Staff>
{

}
