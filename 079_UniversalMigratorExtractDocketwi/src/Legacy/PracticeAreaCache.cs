/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding PracticeArea values,
 * with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, long, PracticeArea>
	{
	}
}
