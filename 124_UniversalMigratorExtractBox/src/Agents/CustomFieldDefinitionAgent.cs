/*
 * Turns each Box metadata template supplied by the cache into migration packets: custom field
 * categories, field definitions, presets and participation links, each emitted as a created frame.
 * Every template is processed twice, once for document files and once for document folders. The
 * identifiers for each parent type are built from that type plus the Box id, so the file and
 * folder packets never collide. The include settings decide, per parent type, which of the four
 * packet kinds are produced. Frames are yielded lazily, so nothing is built until the consumer
 * enumerates.
 */
using System.Collections.Generic;
using System.Threading;
using Box.Sdk.Gen.Schemas;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Box.Agents;

/// <summary>
/// Reads MetadataTemplate items from GetItemsAsync and expands each one through ConvertItemAsync
/// into a mixed stream of packet frames.
/// </summary>
internal class CustomFieldDefinitionAgent : Agent<MetadataTemplate, Include_Any>
{
    /// <summary>
    /// Each packet kind has a file include and a folder include. A kind is emitted for a parent
    /// type when either of its pair reports Includes_Parent for that type.
    /// </summary>
    public required Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory { protected get; init; }

    public required Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

    public required Include_DocumentFolderCustomFieldCategory Include_DocumentFolderCustomFieldCategory { protected get; init; }

    public required Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFolderCustomFieldPreset Include_DocumentFolderCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Serves as the whole item source, because GetItemsAsync returns it unchanged.
    /// </summary>
    public required MetadataTemplateApiCache Cache { protected get; init; }

    /// <summary>
    /// Yields, per parent type, the category frame first, then for each field its definition, its
    /// presets and its participation link, in that order.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MetadataTemplate Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // The same template becomes one category for files and one for folders, each with its own
        // ids.
        string[] array = new string[2]
        {
            MigrationDbContextTables.DocumentFilePacket,
            MigrationDbContextTables.DocumentFolderPacket
        };
        foreach (string itemType in array)
        {
            // The category id combines the parent type and the template Id. It is reused later as
            // the category that each participation link points to.
            string frameId = AgentExtensions.GetMetadataTemplateId(itemType, Input.Id);
            if (Include_DocumentFileCustomFieldCategory.Includes_Parent(itemType) || Include_DocumentFolderCustomFieldCategory.Includes_Parent(itemType))
            {
                Frame<CustomFieldCategoryPacket> Frame = new Frame<CustomFieldCategoryPacket>();
                Frame.Original.Id = frameId;
                Frame.Original.ReferenceCode = Input.TemplateKey ?? global::u0012.v.u000F();
                Frame.Original.Subject = Input.DisplayName ?? global::u0012.v.u000F();
                // A missing Hidden flag counts as false, so the category is Visible unless the
                // template is explicitly hidden.
                Frame.Original.Visibility = ((!Input.Hidden.GetValueOrDefault()) ? CustomFieldCategoryPacketVisibility.Visible : CustomFieldCategoryPacketVisibility.Hidden);
                Frame.Original.Parent.Type = itemType;
                // Only the category and preset frames carry the serialized Box object as source
                // content.
                Frame.Source.Content = Serialize(Input);
                yield return Frame.Create();
            }
            using IEnumerator<MetadataTemplateFieldsField> enumerator = Input.Fields.EmptyIfNull().GetEnumerator();
            while (enumerator.MoveNext())
            {
                MetadataTemplateFieldsField current = enumerator.Current;
                // The field id depends on the parent type. It serves as the definition id, the
                // preset's owning definition, and both the participation row id and its
                // participant id.
                string text = AgentExtensions.GetMetadataTemplateFieldId(itemType, current.Id);
                if (Include_DocumentFileCustomFieldDefinition.Includes_Parent(itemType) || Include_DocumentFolderCustomFieldDefinition.Includes_Parent(itemType))
                {
                    string type;
                    // A field with no Type is handled as String and falls to the default branch,
                    // giving TextLine.
                    switch (current.Type?.Value ?? MetadataTemplateFieldsTypeField.String)
                    {
                        default:
                            type = CustomFieldDefinitionPacketKind.TextLine;
                            break;
                        case MetadataTemplateFieldsTypeField.Float:
                            type = CustomFieldDefinitionPacketKind.Number;
                            break;
                        case MetadataTemplateFieldsTypeField.Date:
                            type = CustomFieldDefinitionPacketKind.DateTime;
                            break;
                        case MetadataTemplateFieldsTypeField.Enum:
                            // Enum and Multiselect fields get the preset table name as their kind,
                            // which ties their values to the preset frames emitted below.
                            type = MigrationDbContextTables.CustomFieldPresetPacket;
                            break;
                        case MetadataTemplateFieldsTypeField.Multiselect:
                            type = MigrationDbContextTables.CustomFieldPresetPacket;
                            break;
                        case MetadataTemplateFieldsTypeField.Taxonomy:
                            // A taxonomy field's kind is the id of a custom object definition,
                            // built from the field's namespace and taxonomy id.
                            type = AgentExtensions.GetCustomObjectDefinitionId(current.NamespaceParam, current.TaxonomyId);
                            break;
                        case MetadataTemplateFieldsTypeField.Int:
                            type = CustomFieldDefinitionPacketKind.Integer;
                            break;
                    }
                    // ManyValues applies to Multiselect, and to Taxonomy only when
                    // OptionsRules.MultiSelect is true. For example, a Taxonomy field with null
                    // OptionsRules is OneValue, and so is an Enum field.
                    CustomFieldDefinitionPacketCardinality cardinality = (((current.Type?.Value == MetadataTemplateFieldsTypeField.Multiselect) || ((current.Type?.Value == MetadataTemplateFieldsTypeField.Taxonomy) && (current.OptionsRules?.MultiSelect).GetValueOrDefault())) ? CustomFieldDefinitionPacketCardinality.ManyValues : CustomFieldDefinitionPacketCardinality.OneValue);
                    Frame<CustomFieldDefinitionPacket> Frame2 = new Frame<CustomFieldDefinitionPacket>();
                    Frame2.Original.Id = text;
                    Frame2.Original.Kind = type;
                    Frame2.Original.ReferenceCode = current.Key ?? global::u0012.v.u000F();
                    Frame2.Original.Subject = current.DisplayName ?? global::u0012.v.u000F();
                    Frame2.Original.Description = current.Description ?? global::u0012.v.u000F();
                    Frame2.Original.Cardinality = cardinality;
                    // A missing Hidden flag counts as false, so the field is Visible.
                    Frame2.Original.Visibility = (current.Hidden.GetValueOrDefault() ? CustomFieldDefinitionPacketVisibility.Hidden : CustomFieldDefinitionPacketVisibility.Visible);
                    Frame2.Original.Parent.Type = itemType;
                    yield return Frame2.Create();
                }
                // This check does not depend on the definition include, and a field with null
                // Options yields no presets.
                if (Include_DocumentFileCustomFieldPreset.Includes_Parent(itemType) || Include_DocumentFolderCustomFieldPreset.Includes_Parent(itemType))
                {
                    foreach (MetadataTemplateFieldsOptionsField item2 in current.Options.EmptyIfNull())
                    {
                        // The preset id combines the parent type and the option's Id. The option's
                        // Key becomes the subject, and the preset's owner is the field id.
                        string id = AgentExtensions.GetMetadataTemplatePresetId(itemType, item2.Id);
                        Frame<CustomFieldPresetPacket> Frame3 = new Frame<CustomFieldPresetPacket>();
                        Frame3.Original.Id = id;
                        Frame3.Original.Subject = item2.Key ?? global::u0012.v.u000F();
                        Frame3.Original.CustomFieldDefinition.Id = text;
                        Frame3.Source.Content = Serialize(item2);
                        yield return Frame3.Create();
                    }
                }
                // Links the field definition to the category of the same parent type through
                // frameId. The participant is typed as a custom field definition.
                if (Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(itemType) || Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(itemType))
                {
                    Frame<CustomFieldCategoryParticipatingEntityPacket> Frame4 = new Frame<CustomFieldCategoryParticipatingEntityPacket>();
                    Frame4.Original.Id = text;
                    Frame4.Original.CustomFieldCategory.Id = frameId;
                    Frame4.Original.Participant.Type = MigrationDbContextTables.CustomFieldDefinitionPacket;
                    Frame4.Original.Participant.Id = text;
                    yield return Frame4.Create();
                }
            }
        }
    }

    /// <summary>
    /// The cache itself is returned as the async sequence of templates.
    /// </summary>
    protected override IAsyncEnumerable<MetadataTemplate> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
