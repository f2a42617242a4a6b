/*
 * Turns each legacy matter custom option row into at most one custom field preset frame, placed
 * under the matter custom field definition named by its CustomField.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Agents.Base;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class MatterCustomPresetAgent
    : Agent<MatterCustomPreset, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomPreset Input, QueryExtractorInputContext InputContext)
    {
        var definitionId = GetMatterCustomFieldDefinitionId
        (
            CustomOptionDefinitions.CustomFieldDefinitionName,
            Input.CustomField
        );
        // The preset id is keyed on both the definition id and OptionKey, and OptionKey is also
        // kept as the preset's reference code.
        var presetId = GetMatterCustomPresetId(definitionId, Input.OptionKey);

        // Both ids are computed first. When the include flag is off, nothing is yielded.
        if (Include_MatterCustomFieldPreset.IsEnabled())
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = presetId,
                    ReferenceCode = Input.OptionKey,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = definitionId }
                }
            }.CreateIfValid();
    }
}
