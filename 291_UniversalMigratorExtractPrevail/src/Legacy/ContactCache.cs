/*
 * A string-keyed dictionary of Contact values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>;
