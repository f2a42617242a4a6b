/*
 * Cache of Matter records keyed by long id, built over LegacyDatabase.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class MatterCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>();
