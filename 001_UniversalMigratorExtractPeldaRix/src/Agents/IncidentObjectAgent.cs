/*
 * Turns one legacy incident record into a stream of migration packets, each group gated by its own
 * include switch. It emits a custom object instance for the incident, then a link from that
 * instance to the incident's matter, then one custom field value per mapped column. All three
 * groups share one identifier derived from the input's Id, so the link and the field values attach
 * to the instance emitted first. Every packet copies the same created and updated audit data from
 * the input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class IncidentObjectAgent : Agent<IncidentObject, Include_Any>
{
    /// <summary>
    /// Required and init-only, so each switch must be supplied when the agent is constructed;
    /// getters are protected so only this class hierarchy reads them.
    /// </summary>
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }

    /// <summary>
    /// Async iterator: packets are produced lazily, in the order instance, matter link, field
    /// values. A disabled switch simply skips its group.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(IncidentObject Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the instance id, the link's id and instance reference, and
        // the parent of every field value; changing it in one place would orphan the others.
        var IncidentObjectId = GetIncidentObjectId(Input.Id);

        if (Include_CustomObjectInstance.IsEnabled())
            yield return
                new Frame<CustomObjectInstancePacket>
                {
                    Original =
                    {
                        Id = IncidentObjectId,
                        CustomObjectDefinition = { Id = GetCustomObjectDefinitionId(CustomObject_Incident) },
                        Created = { At = GetCreatedAt<long>(Input), By = PolymorphicIds.FromUser(GetCreatedBy<long>(Input)) },
                        Updated = { At = GetUpdatedAt<long>(Input), By = PolymorphicIds.FromUser(GetUpdatedBy<long>(Input)) }
                    }
                }.Create();

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // The link's target type is the matter packet table identifier, paired below with the
            // matter's id as text.
            var RelatedMatterDefinitionId = MigrationDbContextTables.MatterPacket;
            var RelatedMatterId = $"{Input.Matter_Id}";

            // The link reuses the instance id as its own Id; it is a different packet type from
            // the instance.
            yield return
                new Frame<CustomObjectInstanceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = IncidentObjectId,
                        CustomObjectInstance = { Id = IncidentObjectId },
                        RelatedTo = { Type = RelatedMatterDefinitionId, Id = RelatedMatterId },
                        Created = { At = GetCreatedAt<long>(Input), By = PolymorphicIds.FromUser(GetCreatedBy<long>(Input)) },
                        Updated = { At = GetUpdatedAt<long>(Input), By = PolymorphicIds.FromUser(GetUpdatedBy<long>(Input)) }
                    }
                }.Create();
        }

        if (Include_CustomObjectCustomFieldValue.IsEnabled())
        {
            (string CustomObjectName, string CustomFieldName, string? CustomFieldValue)[]
                CustomFieldNameValues =
                    [
                        (CustomObject_Incident, CustomFieldDefinitionPacketNames.Employer, CompanyContactId(Input.Employer_Id)),
                        (CustomObject_Incident, CustomObject_Incident_Carrier_Id, CompanyContactId(Input.Carrier_Id)),
                        (CustomObject_Incident, CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(Input.IncidentDate.WithTimeZone(TargetTimeZone.Value))),
                        (CustomObject_Incident, CustomObject_Incident_StatementOfLossDate, CustomFieldValuePacket.StringValue(Input.StatementOfLossDate.WithTimeZone(TargetTimeZone.Value))),
                        (CustomObject_Incident, CustomObject_Incident_DateNotified, CustomFieldValuePacket.StringValue(Input.DateNotified.WithTimeZone(TargetTimeZone.Value))),
                        (CustomObject_Incident, CustomObject_Incident_IndividualLiability, CustomFieldValuePacket.StringValue(Input.IndividualLiability)),
                        (CustomObject_Incident, CustomObject_Incident_CompensateIndividual, CustomFieldValuePacket.StringValue(Input.CompensateIndividual)),
                        (CustomObject_Incident, CustomObject_Incident_Comp_Rate, CustomFieldValuePacket.StringValue(Input.Comp_Rate)),
                        (CustomObject_Incident, CustomFieldDefinitionPacketNames.Location, Input.Place),
                        (CustomObject_Incident, CustomObject_Incident_Street, Input.Street),
                        (CustomObject_Incident, CustomObject_Incident_City, Input.City),
                        (CustomObject_Incident, CustomObject_Incident_County, Input.County),
                        (CustomObject_Incident, CustomObject_Incident_State, Input.State),
                        (CustomObject_Incident, CustomObject_Incident_State_Number, Input.State_Number),
                        (CustomObject_Incident, CustomObject_Incident_Venue, Input.Venue),
                        (CustomObject_Incident, CustomObject_Incident_InjuryType, Input.InjuryType),
                        (CustomObject_Incident, CustomObject_Incident_PersonNotified, Input.PersonNotified),
                        (CustomObject_Incident, CustomFieldDefinitionPacketNames.ClaimNumber, Input.Claim_Number),
                        (CustomObject_Incident, CustomFieldDefinitionPacketNames.Occupation, Input.Occupation),
                        (CustomObject_Incident, CustomFieldDefinitionPacketNames.Job_Description, Input.JobDescription),
                        (CustomObject_Incident, CustomObject_Incident_JobDuties, Input.JobDuties),
                        (CustomObject_Incident, CustomObject_Incident_Liability, Input.Liability),
                        (CustomObject_Incident, CustomObject_Incident_Coverage, Input.Coverage),
                        (CustomObject_Incident, CustomObject_Incident_Damages, Input.Damages),
                        (CustomObject_Incident, CustomObject_Incident_Comments, Input.Comments),
                    ];

            foreach (var (CustomObjectName, CustomFieldName, CustomFieldValue) in CustomFieldNameValues)
            {
                // Looked up per entry even though every entry names the incident object, so
                // entries for another object would also resolve.
                var CustomObjectDefinitionId = GetCustomObjectDefinitionId(CustomObjectName);
                // Keyed by object and field name together, so the same field name on different
                // objects yields different property ids.
                var CustomObjectPropertyId = GetCustomObjectPropertyId(CustomObjectName, CustomFieldName);

                yield return
                    new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(CustomObjectPropertyId, IncidentObjectId),
                            Value = CustomFieldValue!,
                            Parent = PolymorphicIds.From(Id: IncidentObjectId, Type: CustomObjectDefinitionId),
                            CustomFieldDefinition = { Id = CustomObjectPropertyId },
                            Created = { At = GetCreatedAt<long>(Input), By = PolymorphicIds.FromUser(GetCreatedBy<long>(Input)) },
                            Updated = { At = GetUpdatedAt<long>(Input), By = PolymorphicIds.FromUser(GetUpdatedBy<long>(Input)) }
                        }
                    }.CreateIfValid();
            }
        }
    }
}
