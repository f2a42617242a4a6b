/*
 * Loads Matter rows from the legacy database into a dictionary keyed by long.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>;
