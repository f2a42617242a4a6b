/*
 * Long-keyed cache of item address types from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class ItemAddressTypeCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, ItemAddressType>;
