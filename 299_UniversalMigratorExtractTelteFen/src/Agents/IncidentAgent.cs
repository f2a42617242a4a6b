/*
 * Turns each legacy Incident record into a stream of migration frames: a custom object instance
 * for the incident, a link from that instance to its matter, and one custom field value per
 * incident field. Each kind of frame is produced only when its matching Include_ option is
 * enabled, so the three properties together decide which packets come out. Every frame uses an
 * ObjectId built from the incident definition and Input.Id, which ties the link and the field
 * values back to the instance.
 */
namespace UniversalMigrator.Extract.TelteFen.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.TelteFen.Legacy;

internal class IncidentAgent : Agent<Incident, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Incident Input, QueryExtractorInputContext InputContext)
    {
        // Built once and reused below as the instance Id, as the link packet's own Id and instance
        // reference, and as the Parent of each field value.
        var ObjectId = Frame.AggregateId(CustomObject_Matter_Incident, $"{Input.Id}");

        var ObjectDefinitionId = CustomObject_Matter_Incident;

        if (Include_CustomObjectInstance.IsEnabled())
        {
            var CustomObjectInstance = new Frame<CustomObjectInstancePacket>
            {
                Original =
                {
                    Id = ObjectId,
                    CustomObjectDefinition = { Id = ObjectDefinitionId },
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();

            yield return CustomObjectInstance;
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // The matter is referenced by the raw Input.MatterId text, typed with the matter
            // table, rather than by an id built through Frame.AggregateId.
            var RelatedTo_MatterId = $"{Input.MatterId}";
            var RelatedTo_MatterType = MigrationDbContextTables.MatterPacket;

            var CustomObjectInstanceRelatedMatter = new Frame<CustomObjectInstanceRelatedEntityPacket>
            {
                Original =
                {
                    Id = ObjectId,
                    CustomObjectInstance = { Id = ObjectId },
                    RelatedTo = { Type = RelatedTo_MatterType, Id = RelatedTo_MatterId },
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();

            yield return CustomObjectInstanceRelatedMatter;
        }

        // Ten pairs of field constant and text value: two free-text fields passed as they are,
        // then four dates and four state ids converted through CustomFieldValuePacket.StringValue.
        var CustomFields =
        new (string CustomFieldId, string? Value)[]
        {
            (Custom_Matter_Incident_Facts, Input.IncidentFacts),
            (Custom_Matter_Incident_Note, Input.Notes),
            (Custom_Matter_Incident_Date_1, CustomFieldValuePacket.StringValue(Input.IncidentDate_1)),
            (Custom_Matter_Incident_Date_2, CustomFieldValuePacket.StringValue(Input.IncidentDate_2)),
            (Custom_Matter_Incident_Date_3, CustomFieldValuePacket.StringValue(Input.IncidentDate_3)),
            (Custom_Matter_Incident_Date_4, CustomFieldValuePacket.StringValue(Input.IncidentDate_4)),
            (Custom_Matter_Incident_StateId_1, Frame.PrefixId(Frame.AggregateId(ObjectDefinitionId, Custom_Matter_Incident_StateId_1), CustomFieldValuePacket.StringValue(Input.IncidentStateId_1))),
            (Custom_Matter_Incident_StateId_2, Frame.PrefixId(Frame.AggregateId(ObjectDefinitionId, Custom_Matter_Incident_StateId_2), CustomFieldValuePacket.StringValue(Input.IncidentStateId_2))),
            (Custom_Matter_Incident_StateId_3, Frame.PrefixId(Frame.AggregateId(ObjectDefinitionId, Custom_Matter_Incident_StateId_3), CustomFieldValuePacket.StringValue(Input.IncidentStateId_3))),
            (Custom_Matter_Incident_StateId_4, Frame.PrefixId(Frame.AggregateId(ObjectDefinitionId, Custom_Matter_Incident_StateId_4), CustomFieldValuePacket.StringValue(Input.IncidentStateId_4))),
        };

        foreach (var (CustomFieldIdSuffix, Value) in CustomFields)
        {
            var CustomFieldId = Frame.AggregateId(ObjectDefinitionId, CustomFieldIdSuffix);
            // Adding Input.Id makes the value id differ per incident, while CustomFieldId stays
            // the same for every incident that uses this field.
            var CustomFieldValueId = Frame.AggregateId(ObjectDefinitionId, CustomFieldIdSuffix, $"{Input.Id}");

            // The option is checked on each pass, so when it is disabled the loop still runs but
            // yields no field values.
            if (Include_CustomObjectCustomFieldValue.IsEnabled())
            {
                var CustomFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = CustomFieldValueId,
                        Value = Value,
                        Parent = PolymorphicIds.From(ObjectId, ObjectDefinitionId),
                        CustomFieldDefinition = { Id = CustomFieldId },
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();

                yield return CustomFieldValue;
            }
        }
    }
}
