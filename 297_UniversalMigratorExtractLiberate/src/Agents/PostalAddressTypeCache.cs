/*
 * Long-keyed cache of postal address types from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class PostalAddressTypeCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, PostalAddressType>;
