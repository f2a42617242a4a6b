/*
 * Loads DocumentFolder rows from the legacy database into a dictionary keyed by long.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class DocumentFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolder>;
