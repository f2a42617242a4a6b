/*
 * Turns each legacy vehicle body-type preset into at most one custom field preset frame tied to
 * the body-type field of the vehicle custom object. ConvertItemAsync builds both IDs first, then
 * emits the frame only if the preset include flag is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;
using AgentExtensions = UniversalMigrator.Extract.TelteFen.Agents.AgentExtensions;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class PresetVehicleBodyTypeAgent
    : Agent<PresetVehicleBodyType, Include_Any>
{
    /// <summary>
    /// Required and init-only, so it must be supplied when the agent is created.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Framework")]
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PresetVehicleBodyType Input,
        QueryExtractorInputContext InputContext)
    {
        var CustomObjectCustomFieldId =
            Frame.AggregateId(CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_BodyType);

        // Combines the field ID with the input's Id as text, so the preset ID depends on both.
        var CustomObjectCustomFieldPresetId = Frame
            .AggregateId(CustomObjectCustomFieldId, $"{Input.Id}");

        // When the flag is disabled, the stream ends empty and this input produces no output.
        if (!FlagOptions.IsEnabled(Include_CustomObjectCustomFieldPreset)) yield break;

        yield return AgentExtensions.WithMeta(new Frame<CustomFieldPresetPacket>
        {
            Original =
            {
                Id = CustomObjectCustomFieldPresetId,
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject,
                CustomFieldDefinition =
                {
                    Id = CustomObjectCustomFieldId
                }
            }
        }, Input, TargetTimeZone).Create();
    }
}
