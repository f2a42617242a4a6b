/*
 * Dictionary of contact companies over the legacy database, keyed by string id.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class ContactCompanyCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, ContactCompany>
{
}
