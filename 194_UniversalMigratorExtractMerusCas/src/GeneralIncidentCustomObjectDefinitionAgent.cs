/*
 * Emits the definition packets for the general incident custom object. First comes the object
 * definition itself. Then, for each (entity, attribute, kind, dropdown values) tuple in the loop,
 * it emits a custom field definition and one preset per dropdown value. GetItemsAsync builds every
 * packet, and ConvertItemAsync hands each item back unchanged, so whatever GetItemsAsync yields is
 * the agent's output. Each packet kind is gated by its own include setting.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class GeneralIncidentCustomObjectDefinitionAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// The three include settings act independently: switching one off drops only that packet kind,
    /// while the Ids the other kinds refer to are still computed.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }

    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }

    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        object Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        // Items reach this point already built as packets by GetItemsAsync, so no API call or
        // conversion is done here.
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // The type constant is used as both the Id and the Subject of the definition. Every field
        // definition and preset Id below is derived from it, which ties them to this object.
        var customObjectType = CustomObjectDefinitions
            .CustomObjectType_GeneralIncident;

        if (Include_CustomObjectDefinition.IsEnabled())
            yield return new Frame<CustomObjectDefinitionPacket>
            {
                Original =
                {
                    Id = customObjectType,
                    Subject = customObjectType
                }
            }
            .Create();

        foreach (var (entity, attribute, kind, dropdownValues) in new (string, string, string, ImmutableArray<(long, string)>?)[0])
        {
            // Ids and names are worked out before the include checks. That way, presets still
            // carry the same field definition Id even when field definitions themselves are
            // switched off.
            var customFieldDefinitionId = CustomObjectDefinitions
                .GetCustomObjectCustomFieldDefinitinionId(customObjectType, attribute);

            var customFieldDefinitionName = CustomObjectDefinitions
                .GetCustomObjectCustomFieldDefinitinionName(attribute);

            if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = customFieldDefinitionId,
                        Kind = kind,
                        Subject = customFieldDefinitionName,
                        Parent = { Type = entity }
                    }
                }
                .Create();

            if (Include_CustomObjectCustomFieldPreset.IsEnabled())
                foreach (var (displayOrder, (valueId, value)) in dropdownValues
                    .EmptyIfNull()
                    .WithIndexes())
                    yield return new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = CustomObjectDefinitions.GetCustomObjectCustomFieldPicklistId(
                                customObjectType,
                                attribute,
                                valueId),

                            DisplayOrder = displayOrder,
                            Subject = value,
                            CustomFieldDefinition = { Id = customFieldDefinitionId },
                        }
                    }
                    .Create();
        }
    }
}
