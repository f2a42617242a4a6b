/*
 * Loads Archive rows from the legacy database into a dictionary keyed by long.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class ArchiveCache : LegacyDatabaseDictionary<LegacyDatabase, long, Archive>;
