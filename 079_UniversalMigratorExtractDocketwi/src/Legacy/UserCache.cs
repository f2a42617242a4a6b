/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding User values, with no
 * members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
	{
	}
}
