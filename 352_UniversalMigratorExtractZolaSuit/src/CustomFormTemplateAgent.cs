/*
 * Reads custom form definitions from the cache and turns each one into a stream of migration
 * frames. Each form yields one template frame, then one field definition frame per custom control,
 * then one preset frame per picklist option of that control. Each frame kind has its own include
 * switch. Ids are chained so children can point back at their parents: field ids build on the
 * template id, and preset ids build on the field id.
 */
using System.Text.Json;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

using Common.ZolaSuite.Agents;
using Connectivity.ZolaSuite;
using Storage;
using UniversalMigrator.Agents;
using System.Runtime.CompilerServices;
internal class CustomFormTemplateAgent : Agent<CustomFormDefinitionJson, Include_Any>
{
    /// <summary>
    /// These three switches each gate one kind of frame. They are independent, so field frames
    /// still name the template id as their parent even when no template frame is emitted.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    public required CustomFormDefinitionApiCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFormDefinitionJson Group, AgentContext InputContext)
    {
        // The template id is computed whether or not the template frame is enabled, because field
        // and preset ids are derived from it.
        var templateId = GetCustomFormTemplateId(Group.UniqueFormId);

        if (Include_CustomObjectDefinition.IsEnabled())
        {
            yield return new Frame<CustomObjectDefinitionPacket>
            {
                Original = 
                {
                    Id = templateId,
                    Kind = Constants.Categories.CustomFormTemplate,
                    Subject = Group.FormIdentifier ?? Constants.NotApplicable
                },
                Source =
                {
                    Content = Serialize(Group),
                    View_Url = GetViewUrl(Group)
                }
            }.Create();
        }


        var customFormControl = GetCustomControlList(Group.CustomControlList);
        foreach (var customField in customFormControl)
        {
            var (index, customFieldDefinition) = customField;
            // The index paired with the control is part of the id. Two controls without a Cid both
            // fall back to the placeholder, but they still differ in the index part of their id.
            var customFieldId = Frame.AggregateId(templateId, customFieldDefinition.Cid ?? Constants.NotApplicable, $"{index}");
            if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
            {
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Status = IsActive(customFieldDefinition.ActiveStatus),
                        Id = customFieldId,
                        Kind = GetFieldType(customFieldDefinition.Field_Type),
                        DisplayOrder = customFieldDefinition.Index ?? 0,
                        Subject = customFieldDefinition.Label ?? Constants.NotApplicable,
                        Description = customFieldDefinition.BindedValues?.Description ?? Constants.NotApplicable,
                        Required = customFieldDefinition.Required,
                        Parent =
                        {
                            Type = templateId
                        }
                    },
                    Source =
                    {
                        Content = Serialize(customFieldDefinition),
                    }
                }.Create();
            }

            // When presets are disabled, the loop moves on to the next control right after its
            // field frame, so picklist options are never read.
            if (!Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                continue;
            }
            var picklistOptions = customFieldDefinition.GetPicklistOptions();
            foreach (var item in picklistOptions)
            {
                // Preset frames carry no Source content. The option text serves as both the
                // subject and the id suffix under its field.
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(customFieldId, item),
                        Subject = item,
                        CustomFieldDefinition =
                        {
                            Id = customFieldId
                        }
                    }
                }.Create();
            }
        }
    }


    /// <summary>
    /// The injected cache is itself the async sequence of form definitions, so it is returned
    /// directly.
    /// </summary>
    protected override IAsyncEnumerable<CustomFormDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
