/*
 * Cache of FileSystemFolder records keyed by long id, built over LegacyDatabase.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class LegacyFolderCache() : LegacyDatabaseDictionary<LegacyDatabase, long, FileSystemFolder>();
