/*
 * String-keyed cache of matters from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class MatterCache
	: LegacyDatabaseDictionary<LegacyDatabase, string, Matter>;
