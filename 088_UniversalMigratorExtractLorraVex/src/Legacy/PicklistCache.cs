/*
 * Dictionary of Picklist values keyed by string, bound to LegacyDatabase.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class PicklistCache : LegacyDatabaseDictionary<LegacyDatabase, string, Picklist>
	{
		public PicklistCache()
		{ }
	}
}
