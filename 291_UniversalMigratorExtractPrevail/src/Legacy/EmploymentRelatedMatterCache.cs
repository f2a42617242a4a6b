/*
 * A string-keyed dictionary of Employment_Related_Matter values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class EmploymentRelatedMatterCache: LegacyDatabaseDictionary<LegacyDatabase, string, Employment_Related_Matter>;
