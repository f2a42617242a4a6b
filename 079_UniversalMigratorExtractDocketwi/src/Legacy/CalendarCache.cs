/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding Calendar records,
 * with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class CalendarCache : LegacyDatabaseDictionary<LegacyDatabase, long, Calendar>
	{
	}
}
