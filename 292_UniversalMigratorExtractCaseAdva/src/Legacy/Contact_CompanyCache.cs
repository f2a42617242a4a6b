/*
 * Names a legacy database dictionary of Contact_Company records keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class Contact_CompanyCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact_Company>
{
}
