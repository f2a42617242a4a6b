/*
 * Dictionary of Suffix values keyed by string, bound to LegacyDatabase.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class SuffixCache : LegacyDatabaseDictionary<LegacyDatabase, string, Suffix>
	{
		public SuffixCache()
		{ }
	}
}
