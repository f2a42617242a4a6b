/*
 * A string-keyed dictionary of MatterProcessEntry values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class MatterProcessEntryCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterProcessEntry>;
