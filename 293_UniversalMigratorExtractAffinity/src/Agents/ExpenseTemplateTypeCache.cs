/*
 * Typed cache of legacy expense template types, using a string key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class ExpenseTemplateTypeCache() : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.ExpenseTemplateType>;
