/*
 * Long-keyed cache of countries from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class CountryCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, Country>;
