/*
 * Turns each cached legacy matter into migration packets: one matter packet, plus one custom field
 * value packet for each mapped matter property. The injected matter cache supplies the items, and
 * the client cache supplies each matter's client contact. Two separate flags gate these outputs,
 * so a run can emit either set, both, or neither. All packets from one matter share the same
 * original Id, which ties the custom field values back to their matter packet as parent.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each flag is checked once per matter in ConvertItemAsync, so the matter packet and its
    /// custom field values are switched on independently.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    /// <summary>
    /// Cache is the item source for GetItemsAsync, while Clients is only read to find each matter's
    /// client contact.
    /// </summary>
    public required MatterCache Cache { protected get; init; }
    public required MatterClientCache Clients { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // A matter without an Id gets one generated Id here, and that single value is reused for
        // the packet Id, every value Id and every parent link within this call.
        var originalId = Input.Id ?? Agent.GenerateUniqueId();
        var parentType = MigrationDbContextTables.MatterPacket;

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // Open matters map to Active and all others to Closed; no other status is produced.
            var status = PacketStatus.Active;

            if (!Input.IsOpen)
                status = PacketStatus.Closed;

            // The client lookup uses Input.Id, not originalId; the client is the contact of the
            // matter's own-client party, and with no client found, ClientContact gets a new
            // generated Id.
            var client = Clients.ByIds[Input.Id]
                .FirstOrDefault();

            // Like the client contact, a missing practice area Id is replaced with a generated
            // one, so both references always carry an Id.
            var frame = new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = status,
                    Id = originalId,
                    ReferenceCode = $"{Input.CaseNumber}",
                    Subject = Input.CaseName,
                    Description = Input.Description,
                    Date_Closed = Input.Closed_At,
                    Date_Opened = Input.Opened_At,
                    ClientContact = { Id = client?.ContactId ?? Agent.GenerateUniqueId() },
                    PracticeArea = { Id = Input.PracticeAreaId ?? Agent.GenerateUniqueId() }
                }
            }
            .WithMeta(Input)
            .Create();

            yield return frame;
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // Pairs each custom field name with its value from the matter; only the intake date
            // goes through StringValue, and the rest pass as they are. Adding an entry here adds
            // one value packet per matter.
            var properties = new[]
            {
                (CustomFieldDefinitionPacketNames.BillTo, Input.BillTo_ContactId),
                (CustomFieldDefinitionPacketNames.Court, Input.Court_ContactId),
                (CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldValuePacket.StringValue(Input.Intake_Date)),
                (CustomFieldDefinitionPacketNames.IntakeSpecialist, Input.Intake_By_StaffId),
                (CustomFieldDefinitionPacketNames.Judge, Input.Judge_ContactId),
                (CustomFieldDefinitionPacketNames.Marketing_Source, Input.MarketingSourceId),
                (CustomFieldDefinitionPacketNames.Marketing_Campaign, Input.MarketingCampaignId),
                (CustomFieldDefinitionPacketNames.ReferredBy, Input.ReferredBy_ContactId),
                (CustomFieldDefinitionPacketNames.ReferredTo, Input.ReferredTo_ContactId),
                (CustomFieldDefinitionPacketNames.CourtCase_Number, Input.CourtCaseNumber),
                (CustomFieldDefinitionPacketNames.CourtCase_Caption, Input.CourtCaseCaption),
                (CustomFieldDefinitionPacketNames.Special_Note, Input.Special_Note),
                (CustomFieldDefinitionPacketNames.AlternateNumber1, Input.CaseNumber_Alternate1),
                (CustomFieldDefinitionPacketNames.AlternateNumber2, Input.CaseNumber_Alternate2),
            };

            foreach (var property in properties)
            {
                // The value Id is derived from the matter Id plus the field name, so each field gets
                // one value per matter; the definition Id is the shared field name.
                var frame = new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(originalId, property.Item1),
                        Value = property.Item2,
                        Parent = PolymorphicIds.From(originalId, parentType),
                        CustomFieldDefinition = { Id = property.Item1 }
                    }
                }
                .CreateIfValid();

                yield return frame;
            }
        }
    }

    /// <summary>
    /// Matters are read straight from the injected cache, which is enumerated as this agent's
    /// input.
    /// </summary>
    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
        => Cache;
}
