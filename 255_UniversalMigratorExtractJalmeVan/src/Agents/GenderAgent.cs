/*
 * Turns each legacy gender record into custom field preset frames, one for each destination field
 * whose parent table is accepted by a preset include switch. Four (table, field name) pairs are
 * tried: one for contacts and three for matters. Each frame links a preset to a field definition
 * and carries the serialized raw content as its source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class GenderAgent : Agent<Gender, Include_Any>
{
    required public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    required public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected async override IAsyncEnumerable<object> ConvertItemAsync (Gender Input, QueryExtractorInputContext InputContext)
    {
        (string ParentPacketFrameTypeName, string InternalFieldName)[] DestinationFields =
        [
            (MigrationDbContextTables .ContactPacket, CustomFieldDefinitionPacketNames .Gender),
            (MigrationDbContextTables .MatterPacket, CustomFieldDefinitionPacketNames  .Gender),
            (MigrationDbContextTables .MatterPacket, Custom_Matter_Gender_A),
            (MigrationDbContextTables .MatterPacket, Custom_Matter_Gender_D),
        ];
        foreach ((string ParentPacketFrameTypeName, string InternalFieldName) in DestinationFields)
        {
            // The input id is part of this id, so each gender gets its own preset for every
            // destination; one gender can yield up to four presets.
            string CustomFieldId = GetGenderId(ParentPacketFrameTypeName, InternalFieldName, Input.Id);

            // This id leaves out the input id, so every gender aimed at the same table and field
            // links to the same definition.
            string CustomFieldDefinitionId = GetCustomField_GenderId(ParentPacketFrameTypeName, InternalFieldName);

            // A destination is kept if either switch accepts its parent table name; otherwise no
            // frame is built for it.
            if (Include_ContactCustomFieldPreset.Includes_Parent(ParentPacketFrameTypeName) || Include_MatterCustomFieldPreset.Includes_Parent(ParentPacketFrameTypeName))
            {
                Frame<CustomFieldPresetPacket> CustomField = new()
                {
                    Original =
                    {
                        Id = CustomFieldId,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject,
                        CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                    },
                    Source = { Content = SerializeToString(Input.Raw_Content), },
                };

                // A frame that CreateIfValid does not return as a Frame is dropped, and the loop
                // goes on to the next destination.
                if (CustomField.CreateIfValid() is Frame<CustomFieldPresetPacket> CustomFieldForExport)
                    yield return CustomFieldForExport;
            }
        }
    }
}
