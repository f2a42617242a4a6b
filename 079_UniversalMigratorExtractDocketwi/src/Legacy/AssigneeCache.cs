/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding Assignee records,
 * with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class AssigneeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Assignee>
	{
	}
}
