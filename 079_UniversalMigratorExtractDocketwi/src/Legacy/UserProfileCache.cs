/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding UserProfile values,
 * with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class UserProfileCache : LegacyDatabaseDictionary<LegacyDatabase, long, UserProfile>
	{
	}
}
