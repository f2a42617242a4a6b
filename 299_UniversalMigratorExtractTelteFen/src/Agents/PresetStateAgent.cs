/*
 * Turns each legacy PresetState row into custom-field preset packets when the custom-field preset
 * include switch is enabled, and into nothing otherwise. It makes one packet for each of five
 * fixed custom fields: four incident state fields and the vehicle license state field. Each
 * preset's id is aggregated from that field's definition id and the state's id.
 */
using System.Collections.Generic;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Extract.TelteFen.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
    internal class PresetStateAgent : Agent<PresetState, Include_Any>
    {
        public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(PresetState Input, QueryExtractorInputContext InputContext)
        {
            // The interpolation gives the string form of Id, which the aggregated preset id needs.
            var presetStateId = $"{Input.Id}";

            if (Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                (string CustomObjectId, string CustomFieldId)[] cfws =
                [
                    (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_1),
                    (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_2),
                    (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_3),
                    (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_4),
                    (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_LicenseState),
                ];

                // One PresetState row yields five frames here. The same state under two fields
                // gets two distinct ids, because each id includes the definition id.
                foreach (var cfm in cfws)
                {
                    var customObjectId = cfm.CustomObjectId;
                    var customFieldId = cfm.CustomFieldId;

                    // This value serves both inside the preset id and as the definition reference,
                    // so the two always agree.
                    var customFieldDefinitionId = Frame.AggregateId(customObjectId, customFieldId);

                    yield return new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(customFieldDefinitionId, presetStateId),
                            ReferenceCode = Input.ReferenceCode,
                            Subject = Input.Subject,

                            CustomFieldDefinition =
                            {
                                Id = customFieldDefinitionId,
                            },
                        },
                    }
                    .WithMeta(Input, TargetTimeZone).Create();
                }
            }
        }
    }
}
