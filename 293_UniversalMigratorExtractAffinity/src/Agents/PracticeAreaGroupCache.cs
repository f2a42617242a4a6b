/*
 * Typed cache of legacy practice area groups, using a string key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class PracticeAreaGroupCache() : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.PracticeAreaGroup>;
