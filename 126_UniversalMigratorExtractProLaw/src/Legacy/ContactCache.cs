/*
 * Dictionary of contacts over the legacy database, keyed by string id.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class ContactCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>
{
}
