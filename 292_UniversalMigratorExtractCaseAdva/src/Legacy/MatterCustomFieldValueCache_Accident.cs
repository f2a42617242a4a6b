/*
 * Names a legacy database dictionary of accident custom field values keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterCustomFieldValueCache_Accident : LegacyDatabaseDictionary<LegacyDatabase, long, MatterCustomFieldValue_Accident>
{
}
