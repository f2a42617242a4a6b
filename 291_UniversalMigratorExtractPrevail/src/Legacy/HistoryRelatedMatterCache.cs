/*
 * A string-keyed dictionary of History_Related_Matter values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class HistoryRelatedMatterCache: LegacyDatabaseDictionary<LegacyDatabase, string, History_Related_Matter>;
