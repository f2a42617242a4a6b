/*
 * Cache of Contact records keyed by long id, built over LegacyDatabase.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class ContactCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>();
