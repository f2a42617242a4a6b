/*
 * Lookup over CustomFieldDefinitionAssignmentCache keyed by Preset_Kind and Source_Column_Filter,
 * so GetId uses Preset_Kind where the dictionary uses Source_Table, and assignments from different
 * tables with the same kind and filter share one key.
 */
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class CustomFieldDefinitionDetailCache_BySourceCacheBySourceTable_Value : AsyncLookup<(CustomFieldPresetKind Preset_Kind, string Source_Column_Filter), CustomFieldDefinitionAssignment, CustomFieldDefinitionAssignment>.FromQuery<CustomFieldDefinitionAssignmentCache>
{
    protected override (CustomFieldPresetKind Preset_Kind, string Source_Column_Filter) GetId(CustomFieldDefinitionAssignment Input) => (Input.Preset_Kind, Input.Source_Column_Filter);
}
