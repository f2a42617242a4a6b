/*
 * Names the string-keyed user dictionary over the legacy database that the user lookups enumerate.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>
{
}
