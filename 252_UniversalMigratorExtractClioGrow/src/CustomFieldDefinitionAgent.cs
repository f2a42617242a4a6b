/*
 * Reads custom field definitions from the Clio Grow query and turns each one into a definition
 * packet frame plus one preset frame per dropdown option. The definition's Kind selects a parent
 * table name, and the contact and matter include switches test that name. A definition or its
 * presets therefore go out when either switch accepts the parent type. Along the way, field types
 * are translated to packet kind strings and the Default flag to a visibility value.
 */
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Caching;

internal class CustomFieldDefinitionAgent
    : Agent<CustomFieldDefinitionJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    /// <summary>
    /// GetItemsAsync returns this query as the item sequence, making it the only source of
    /// definitions.
    /// </summary>
    public required CustomFieldDefinitionApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CustomFieldDefinitionJson Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        // Contact and Matter map to their packet table names, and any other kind falls back to the
        // enum's own text. ParentType therefore always holds a string that the include checks
        // below can test.
        string ParentType = Input.Kind switch
        {
            CustomFieldDefinitionParentType.Contact => MigrationDbContextTables.ContactPacket,
            CustomFieldDefinitionParentType.Matter => MigrationDbContextTables.MatterPacket,
            _
                => $"{Input.Kind}"
        };

        // The definition frame goes out when either the contact or the matter definition switch
        // accepts the parent type. The preset check further down is independent, so dropdown
        // options can be emitted even when their definition is not.
        if (
            Include_ContactCustomFieldDefinition.Includes_Parent(ParentType) ||
            Include_MatterCustomFieldDefinition.Includes_Parent(ParentType))
        {
            // Field types not listed here map to Unknown instead of throwing, so an unexpected
            // field type still yields a definition frame.
            string FieldType = Input.Field_Type switch
            {
                CustomFieldDefinitionFieldType.Checkbox
                    => CustomFieldDefinitionPacketKind.CheckBox,
                CustomFieldDefinitionFieldType.Money
                    => CustomFieldDefinitionPacketKind.Money,
                CustomFieldDefinitionFieldType.DropDown
                    => MigrationDbContextTables.CustomFieldPresetPacket,
                CustomFieldDefinitionFieldType.Single_Line_Text
                    => CustomFieldDefinitionPacketKind.TextLine,
                CustomFieldDefinitionFieldType.Date
                    => CustomFieldDefinitionPacketKind.Date,
                CustomFieldDefinitionFieldType.Email
                    => CustomFieldDefinitionPacketKind.EmailAddress,
                CustomFieldDefinitionFieldType.Integer
                    => CustomFieldDefinitionPacketKind.Integer,
                CustomFieldDefinitionFieldType.Paragraph_Text
                    => CustomFieldDefinitionPacketKind.TextArea,
                CustomFieldDefinitionFieldType.Website
                    => CustomFieldDefinitionPacketKind.WebAddress,
                _
                    => CustomFieldDefinitionPacketKind.Unknown
            };

            // A true Default gives Visible and false gives Hidden.
            var Visibility = Input.Default
                ? CustomFieldDefinitionPacketVisibility.Visible
                : CustomFieldDefinitionPacketVisibility.Hidden;

            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = FieldType,
                    Subject = Input.Name.Coalesce(),
                    Visibility = Visibility,
                    Parent =
                    {
                        Type = ParentType
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }
            .Create();
        }

        if (
            Include_ContactCustomFieldPreset.Includes_Parent(ParentType) ||
            Include_MatterCustomFieldPreset.Includes_Parent(ParentType))
        {
            // Each option becomes a preset frame whose id joins the definition id with the option
            // name. For example, definition 12 with options Yes and No gives ids built from (12,
            // Yes) and (12, No), while two options sharing one name would get the same id.
            foreach (var Option in Input.Dropdown_Options.EmptyIfNull())
            {
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Option.Name.Coalesce()),
                        Subject = Option.Name.Coalesce(),
                        CustomFieldDefinition =
                        {
                            Id = Id
                        }
                    }
                }
                .CreateIfValid();
            }
        }
    }

    /// <summary>
    /// The cached query is returned directly as the sequence of definitions to convert.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
