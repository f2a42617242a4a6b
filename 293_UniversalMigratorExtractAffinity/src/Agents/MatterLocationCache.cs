/*
 * Typed cache of legacy matter locations, using a long key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class MatterLocationCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.MatterLocation>;
