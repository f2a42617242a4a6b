/*
 * Closes ByMatterId over accident custom field values read from
 * MatterCustomFieldValueCache_Accident.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterCustomFieldValueCache_Accident_ByMatterId : ByMatterId<MatterCustomFieldValue_Accident, MatterCustomFieldValueCache_Accident>
{
}
