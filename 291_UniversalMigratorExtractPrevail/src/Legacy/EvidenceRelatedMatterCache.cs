/*
 * A string-keyed dictionary of Evidence_Related_Matter values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class EvidenceRelatedMatterCache: LegacyDatabaseDictionary<LegacyDatabase, string, Evidence_Related_Matter>;
