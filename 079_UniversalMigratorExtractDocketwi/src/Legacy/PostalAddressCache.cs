/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding PostalAddress
 * values, with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class PostalAddressCache : LegacyDatabaseDictionary<LegacyDatabase, long, PostalAddress>
	{
	}
}
