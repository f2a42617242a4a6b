/*
 * A string-keyed dictionary of Matter values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, Matter>;
