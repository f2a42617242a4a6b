/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding PhoneAddress values,
 * with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class PhoneAddressCache : LegacyDatabaseDictionary<LegacyDatabase, long, PhoneAddress>
	{
	}
}
