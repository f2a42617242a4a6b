/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding DocumentFolder
 * values, with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class DocumentFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolder>
	{
	}
}
