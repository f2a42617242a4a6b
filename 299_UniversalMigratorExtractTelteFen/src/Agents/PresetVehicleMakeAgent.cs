/*
 * Turns each legacy vehicle make preset into at most one custom field preset frame tied to the
 * make field of the vehicle custom object. ConvertItemAsync builds both IDs first, then emits the
 * frame only if the preset include flag is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;
using AgentExtensions = UniversalMigrator.Extract.TelteFen.Agents.AgentExtensions;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class PresetVehicleMakeAgent
    : Agent<PresetVehicleMake, Include_Any>
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Framework")]
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PresetVehicleMake Input,
        QueryExtractorInputContext InputContext)
    {
        var CustomObjectCustomFieldId =
            Frame.AggregateId(CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Make);

        // The preset ID is built from the make field's ID plus the input's Id as text.
        var CustomObjectCustomFieldPresetId = Frame
            .AggregateId(CustomObjectCustomFieldId, $"{Input.Id}");

        // A disabled flag yields nothing for this input.
        if (!FlagOptions.IsEnabled(Include_CustomObjectCustomFieldPreset)) yield break;

        // CustomFieldDefinition.Id links the preset to the make field, and the input's
        // ReferenceCode and Subject are carried over unchanged.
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
