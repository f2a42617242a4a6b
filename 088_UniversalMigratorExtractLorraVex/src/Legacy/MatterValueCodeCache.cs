/*
 * Dictionary of MatterValueCode values keyed by string, bound to LegacyDatabase.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class MatterValueCodeCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterValueCode>
	{
		public MatterValueCodeCache()
		{ }
	}
}
