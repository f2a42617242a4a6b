/*
 * Dictionary of legacy-database custom fields keyed by a double.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy
{
    class CustomFieldCache : LegacyDatabaseDictionary<LegacyDatabase, double, CustomField>
    {

    }
}
