/*
 * A string-keyed dictionary of Medical_Related_Matter values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class MedicalRelatedMatterCache: LegacyDatabaseDictionary<LegacyDatabase, string, Medical_Related_Matter>;
