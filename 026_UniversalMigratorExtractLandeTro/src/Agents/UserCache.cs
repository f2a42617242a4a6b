/*
 * Holds User records from LegacyDatabase, keyed by long, with no added behaviour.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
{
	public UserCache()
	{
	}
}
