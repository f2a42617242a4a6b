/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding Note values, with no
 * members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class NoteCache : LegacyDatabaseDictionary<LegacyDatabase, long, Note>
	{
	}
}
