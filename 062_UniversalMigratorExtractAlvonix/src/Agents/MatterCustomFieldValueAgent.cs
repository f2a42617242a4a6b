/*
 * Converts each legacy matter custom field value into value frames through the shared helper. The
 * helper receives the matter packet type, the field type cache and the by-Id map of matter custom
 * field definitions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Alvonix.Agents;

// MatterCustomFieldValueAgent: legacy.CustomFieldValue (subtype) → CustomFieldValue packets.
internal class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValue, Include_MatterCustomFieldValue>
{
    public required CustomFieldTypeCache CustomFieldTypes { protected get; init; }
    public required MatterCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

    protected override IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldValue Input, QueryExtractorInputContext InputContext)
        => CustomFieldHelpers.CreateFrame(Input, MigrationDbContextTables.MatterPacket, CustomFieldTypes, CustomFieldDefinitions.ById).ToAsyncEnumerable();
}
