/*
 * Long-keyed cache of contact postal addresses from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ContactPostalAddressCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, ContactPostalAddress>;
