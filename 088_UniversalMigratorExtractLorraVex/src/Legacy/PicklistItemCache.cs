/*
 * Dictionary of PicklistItem values keyed by string, bound to LegacyDatabase.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class PicklistItemCache : LegacyDatabaseDictionary<LegacyDatabase, string, PicklistItem>
	{
		public PicklistItemCache()
		{ }
	}
}
