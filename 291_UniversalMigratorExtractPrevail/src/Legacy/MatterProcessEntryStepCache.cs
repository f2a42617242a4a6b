/*
 * A string-keyed dictionary of MatterProcessEntryStep values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class MatterProcessEntryStepCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterProcessEntryStep>;
