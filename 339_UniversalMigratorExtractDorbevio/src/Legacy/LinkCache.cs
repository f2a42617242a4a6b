/*
 * Loads ExternalDocument rows from the legacy database into a dictionary keyed by long.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class LinkCache : LegacyDatabaseDictionary<LegacyDatabase, long, ExternalDocument>;
