/*
 * Turns each matter custom-field record into one text-line custom field definition per entry in
 * its definition-name list. Every definition is attached to the matter table, and none is emitted
 * unless the definition include option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class MatterCustomFieldAgent : Agent<MatterCustomField, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterCustomField Input,
        QueryExtractorInputContext InputContext)
    {
        if (Include_MatterCustomFieldDefinition.IsEnabled())
        {
            var parent = MigrationDbContextTables.MatterPacket;
            var code = Input.Subject;

            // Each (order, name) pair becomes one definition. The order sets both DisplayOrder and
            // the last part of the id, so ids stay distinct only while orders within one record
            // differ.
            foreach (var (order, name) in Input.Custom_Definition_Names)
            {
                // Every definition made from the same record carries that whole record,
                // serialized, as its source content.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original = new()
                    {
                        Id = Frame.AggregateId([MigrationDbContextTables.MatterPacket, code!, $"{order}"]),
                        Kind = CustomFieldDefinitionPacketKind.TextLine,
                        DisplayOrder = order,
                        ReferenceCode = code,
                        Subject = name,
                        Parent = { Type = parent },
                    },

                    Source =
                    {
                        Content = SerializeToString(Input),
                    },
                }
                .Create();
            }
        }
    }
}
