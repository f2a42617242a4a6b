/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding Country values, with
 * no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class CountryCache : LegacyDatabaseDictionary<LegacyDatabase, long, Country>
	{
	}
}
