/*
 * Typed cache of legacy matter records, using a long key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class MatterCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.Matter>;
