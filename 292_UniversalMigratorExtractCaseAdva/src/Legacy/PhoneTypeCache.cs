/*
 * Names a legacy database dictionary of PhoneType records keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class PhoneTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, PhoneType>
{
}
