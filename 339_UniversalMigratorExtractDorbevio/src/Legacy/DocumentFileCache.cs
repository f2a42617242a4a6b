/*
 * Loads DocumentFile rows from the legacy database into a dictionary keyed by long.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class DocumentFileCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFile>;
