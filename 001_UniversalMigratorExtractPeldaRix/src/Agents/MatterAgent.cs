/*
 * Turns each legacy matter record into a stream of migration frames: the matter packet, up to
 * three attorney participant links, up to eight custom field values and an office participation
 * link. Each group is produced only when its include flag is enabled. Cache lookups are resolved
 * once at the top of ConvertItemAsync and shared by every group. The ids of all frames are built
 * from the matter's Id rendered as text, which is how these packets refer to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Inspection;
using UniversalMigrator.Internal;
using UniversalMigrator.Logging;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each of these four flags gates one group of output frames, checked through
    /// FlagOptions.IsEnabled with a false second argument.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

    /// <summary>
    /// Read-only lookups consulted per matter, keyed by matter id, department id or a (matter id,
    /// picklist type) pair.
    /// </summary>
    public required MatterExtraFieldCache MatterExtraFields { protected get; init; }
    public required DepartmentCache Departments { protected get; init; }
    public required MatterClientCache Clients { protected get; init; }
    public required LegalEntity_PromotedTo_Company PromotedContacts { protected get; init; }
    public required MatterPicklistValueCache_ByCaseByType MatterPicklistValues { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // Only the first client linked to the matter is used; if there is none, Participant_Client
        // is null and the later ?. accesses on it yield null.
        var Participant_Client = Clients.ByIds[Input.Id].FirstOrDefault();
        // TryGetValue with a null fallback leaves Department null for an unknown department id, so
        // the Location custom field then receives a null input.
        var Department = Departments.ById.TryGetValue(Input.DepartmentId, null)?.Description;
        // The matter id as text, for example 1042 becomes "1042", reused as the key in every frame
        // below.
        var CaseNumberStr = $"{Input.Id}";
        var CaseTable = MigrationDbContextTables.MatterPacket;
        var Matter_Extra = MatterExtraFields.ById.TryGetValue(Input.Id, null);

        // Translation
        if (FlagOptions.IsEnabled(Include_Matter, false))
        {
            // A matter with no MatterStage picklist entry gives null here, and the interpolation
            // below turns that into an empty MatterStage id.
            var MatterStage_PicklistItemId = MatterPicklistValues.ByIds[(Input.Id, PicklistType.MatterStage)].FirstOrDefault()?.PicklistItem1Id;
            // Status maps Status_Open true to Active and anything else to Closed; a null
            // Case_Number or PracticeAreaId falls back to "(missing)", and Date_Closed comes from
            // the extra-field record when one exists.
            yield return new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = Input.Status_Open ? PacketStatus.Active : PacketStatus.Closed,
                    Id = CaseNumberStr,
                    ReferenceCode = Input.Case_Number ?? "(missing)",
                    Subject = Input.Style,
                    Description = Input.Comments,
                    Date_Closed = Matter_Extra?.Closed_Date,
                    Date_Opened = Input.Date_Received,
                    ClientContact =
                    {
                        Id = LegalEntityContactId(Participant_Client?.ParticipantId, PromotedContacts),
                    },
                    MatterStage =
                    {
                        Id = $"{MatterStage_PicklistItemId}",
                    },
                    PracticeArea =
                    {
                        Id = Input.PracticeAreaId ?? "(missing)",
                    },
                    Created = { At = GetCreatedAt(Input), By = PolymorphicIds.FromUser(GetCreatedBy(Input)) },
                    Updated = { At = GetUpdatedAt(Input), By = PolymorphicIds.FromUser(GetUpdatedBy(Input)) },
                },
            }.Create();
        }

        // Matter Participants ("Attorney 1|2|3")
        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser, false))
        {
            // All three attorney slots are always visited; a null attorney id interpolates to an
            // empty participant id, and whether that frame is kept is left to CreateIfValid.
            foreach (
                var (Role, Participant_User_ID, ReferenceNumber) in ((string, long? Participant_User_ID, string)[])
                [
                    (DcmRoleData.Attorney1_MatterParticipant_RoleData_MemberNumber, Input.Attorney1Id, DcmRoleData.Attorney1_MatterParticipant_RoleData_ReferenceNumber),
                    (DcmRoleData.Attorney2_MatterParticipant_RoleData_MemberNumber, Input.Attorney2Id, DcmRoleData.Attorney2_MatterParticipant_RoleData_ReferenceNumber),
                    (DcmRoleData.Attorney3_MatterParticipant_RoleData_MemberNumber, Input.Attorney3Id, DcmRoleData.Attorney3_MatterParticipant_RoleData_ReferenceNumber),
                ]
            ){
                // The id combines the packet name, case number and role, so the three slots give
                // three distinct ids for the same matter.
                yield return new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(DcmPacketNames.Case_Attorney_WorkersCompAttorney, CaseNumberStr, Role),
                        Matter = { Id = CaseNumberStr },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = $"{Participant_User_ID}",
                            Role = ReferenceNumber,
                        },
                    },
                }.CreateIfValid();
            }
        }

        // Custom Field Values
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue, false))
        {
            // When the matter has no extra-field record, the five archive and number fields
            // receive null inputs through Matter_Extra?.
            foreach (var (CustomFieldType, Value) in
            (ValueTuple<string, string?>[])
            [
                (CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(Department)),
                (CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldValuePacket.StringValue(Participant_Client?.ReferenceNumber)),
                (CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldValuePacket.StringValue(Input.Date_Received)),
                (CustomFieldDefinitionPacketNames.AlternateNumber1, CustomFieldValuePacket.StringValue(Matter_Extra?.File_Number)),
                (CustomFieldDefinitionPacketNames.Archive_Box, CustomFieldValuePacket.StringValue(Matter_Extra?.Box_Number)),
                (CustomFieldDefinitionPacketNames.Archive_Location, CustomFieldValuePacket.StringValue(Matter_Extra?.File_Location)),
                (CustomFieldDefinitionPacketNames.Archive_Note, CustomFieldValuePacket.StringValue(Matter_Extra?.Comments)),
                (CustomFieldDefinitionPacketNames.Archive_Shelf, CustomFieldValuePacket.StringValue(Matter_Extra?.File_Location_OnSite)),
            ])
            {
                // The value id is unique per matter and field type, while the definition id uses
                // only the table and field type, so every matter points at the same definition for
                // a given field.
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CaseNumberStr, CaseTable, CustomFieldType),
                        Value = Value,
                        Parent = PolymorphicIds.From(CaseNumberStr, CaseTable),
                        CustomFieldDefinition = { Id = Frame.AggregateId(CaseTable, CustomFieldType) },
                    },
                }.CreateIfValid();
            }
        }

        // Matter Participant Calculation (Office Parent)
        if (FlagOptions.IsEnabled(Include_OfficeParticipatingMatter, false))
        {
            // The id is built from the matter table and case number alone, so each matter yields
            // at most one office link, with the office resolved through GetOfficeId.
            yield return new Frame<OfficeParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, CaseNumberStr),
                    Office = { Id = GetOfficeId(Input.OfficeId) },
                    Participant =
                        {
                            Type = MigrationDbContextTables.MatterPacket,
                            Id = CaseNumberStr,
                        },
                },
            }.CreateIfValid();
        }
    }
}
