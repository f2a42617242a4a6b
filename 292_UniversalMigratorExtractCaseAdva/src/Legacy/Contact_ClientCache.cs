/*
 * Names a legacy database dictionary of Contact_Client records keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class Contact_ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact_Client>
{
}
