/*
 * Maps each CustomFieldDefinition row to at most one CustomFieldDefinitionPacket. The row's parent
 * type is first resolved to a packet table, and that table decides whether either include allows
 * the definition. Source data types are then narrowed to the few packet kinds, and the localized
 * subject is taken from Subjects.
 */
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
    /// <summary>
    /// These two includes are checked together. If either one accepts the resolved parent table,
    /// the definition is emitted.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        CustomFieldDefinition Input,
        QueryExtractorInputContext InputContext
    )
    {
        var inputId = $"{Input.Id}";

        /*
         * Custom field definition
         */

        var parentType =
            Input.ParentType switch
            {
                CustomFieldParentType.Contact => MigrationDbContextTables.ContactPacket,
                CustomFieldParentType.Matter => MigrationDbContextTables.MatterPacket,
                CustomFieldParentType.Unknown => MigrationDbContextTables.ContactPacket,
                _ => MigrationDbContextTables.ContactPacket
            };

        // Only Matter maps to MatterPacket. Contact, Unknown and any unlisted value all map to
        // ContactPacket. So a Matter row is kept if either include's Includes_Parent(MatterPacket)
        // is true.
        if (Include_ContactCustomFieldDefinition.Includes_Parent(parentType) ||
            Include_MatterCustomFieldDefinition.Includes_Parent(parentType))
        {
            // Only Money and Date keep a kind of their own. String, Unknown, Unknown_3, Unknown_5
            // to Unknown_7 and any unlisted value all become TextLine.
            var kind =
                Input.DataType switch
                {
                    CustomFieldDataType.Money => CustomFieldDefinitionPacketKind.Money,
                    CustomFieldDataType.String => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldDataType.Unknown_3 => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldDataType.Date => CustomFieldDefinitionPacketKind.Date,
                    CustomFieldDataType.Unknown_5 => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldDataType.Unknown_6 => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldDataType.Unknown_7 => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldDataType.Unknown => CustomFieldDefinitionPacketKind.TextLine,
                    _ => CustomFieldDefinitionPacketKind.TextLine
                };

            var language = GetLanguageValue(Input.Subjects);

            // Parent gets only a Type, with no id. The definition is therefore tied to a parent
            // table, not to one parent record. DisplayOrder and Required are copied from the row
            // unchanged.
            var record =
                new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                        new CustomFieldDefinitionPacket
                        {
                            Id = inputId,
                            Kind = kind,
                            DisplayOrder = Input.DisplayOrder,
                            ReferenceCode = Input.ReferenceCode,
                            Subject = language,
                            Required = Input.Required,
                            Parent = { Type = parentType }
                        }
                }.CreateIfValid();

            // Nothing is yielded when neither include accepts the parent table.
            yield return record;
        }
    }
}
