/*
 * Long-keyed cache of counties from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class CountyCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, County>;
