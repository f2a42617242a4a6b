/*
 * Turns one legacy matter record into a stream of migration frames: the matter itself, its office
 * link, its two attorney participants, its two notes and a fixed list of custom field values. Each
 * group is produced only when its own include toggle's IsEnabled(false) call returns true, and the
 * groups are checked independently. Every frame is tied back to the matter through the same matter
 * id, computed once from Input.Id, and the matter packet table name. The matter frame gets
 * metadata and goes through Create. All other frames go through CreateIfValid, and whatever that
 * returns is yielded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents
{
    /// <summary>
    /// Each Include_ property below is required, so it must be set in the object initializer. It
    /// can only be read from this class or a subclass, and each one gates exactly one block of
    /// ConvertItemAsync.
    /// </summary>
    internal class MatterAgent
        : Agent<Matter, Include_Any>
    {
        public required Include_Matter Include_Matter { protected get; init; }

        public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        public required Include_MatterNote Include_MatterNote { protected get; init; }

        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

        /// <summary>
        /// Frames come out in a fixed order: matter, office link, participants, notes, then custom
        /// field values. Any group whose toggle is off is skipped without affecting the others.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
        {
            // The matter frame uses this id as its Id. The office link uses it for both its Id and
            // Participant.Id. Participants use it for Matter.Id, and notes and custom values use
            // it for Parent and as the first part of their aggregate ids. If it were computed
            // differently in one place, child frames would no longer point at the matter.
            string matterId = GetMatterId(Input.Id);
            // The table name doubles as the type half of the polymorphic parent reference and as
            // the participant type of the office link.
            string matterType = MigrationDbContextTables.MatterPacket;

            if (Include_Matter.IsEnabled(false))
            {
                // Status starts from the active flag and is then replaced by Deleted whenever a
                // deletion date exists. For example, IsActive true with Date_Deleted set gives
                // Deleted, and IsActive false with no date gives Inactive.
                PacketStatus status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
                status = Input.Date_Deleted.HasValue ? PacketStatus.Deleted : status;
                // The stage id is resolved from the legacy stage id before the frame is built, so
                // it can be placed in the nested MatterStage initializer.
                string matterStageId = GetMatterStageId(Input.MatterStageId);
                // The opened and deleted dates are both converted to TargetTimeZone.Value.
                // WithMeta receives the raw input and the time zone provider before Create runs.
                Frame<MatterPacket> frame = new Frame<MatterPacket>
                {
                    Original =
                    {
                        Status = status,
                        Id = matterId,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description,
                        Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),
                        ClientContact = { Id = GetContactId(Input.Contact_Id) },
                        MatterStage = { Id = matterStageId },
                        Deleted = { At = Input.Date_Deleted.WithTimeZone(TargetTimeZone.Value) }
                    }
                }.WithMeta(Input, TargetTimeZone)
                .Create();
                yield return frame;
            }

            if (Include_OfficeParticipatingMatter.IsEnabled(false))
            {
                // The office id is derived from the legacy Office value. The link record then
                // reuses matterId as its own Id, which gives each matter at most one office link
                // id.
                string officeId = GetOfficeId(Input.Office);
                Frame<OfficeParticipatingEntityPacket> frame = new Frame<OfficeParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = matterId,
                        Office = { Id = officeId },
                        Participant =
                        {
                            Type = matterType,
                            Id = matterId
                        }
                    }
                }.CreateIfValid();
                yield return frame;
            }

            // The originating and responsible attorneys are handled the same way, each paired with
            // its role name. A frame is attempted for both roles even when a legacy id is null.
            if (Include_MatterParticipatingUser.IsEnabled(false))
            {
                (string Id, string Role)[] legacyParticipantRoleTuples =
                [
                    (Input.Originating_Attorney_Id, CustomFieldDefinitionPacketNames.OriginatingAttorney),
                    (Input.Responsible_Attorney_Id, CustomFieldDefinitionPacketNames.ResponsibleAttorney)
                ];
                foreach ((string? legacyParticipantId, string legacyParticipantRole) in legacyParticipantRoleTuples)
                {
                    // The static AgentExtensions.GetUserId is called explicitly here, unlike the
                    // inherited Get*Id helpers used elsewhere in this method.
                    string participantId = AgentExtensions.GetUserId(legacyParticipantId);
                    // The id combines matter, role and user, so the same user in both roles gets
                    // two distinct ids. For matter "M1", user "U7" and the originating role, the
                    // id is AggregateId("M1", OriginatingAttorney, "U7").
                    Frame<MatterParticipatingEntityPacket> frame = new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, legacyParticipantRole, participantId),
                            Matter = { Id = matterId },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = participantId,
                                Role = legacyParticipantRole
                            }
                        }
                    }.CreateIfValid();
                    yield return frame;
                }
            }

            // The two legacy note columns become separate note frames with fixed display orders 1
            // and 2, each parented to the matter.
            if (Include_MatterNote.IsEnabled(false))
            {
                (int DisplayOrder, string? Text)[] legacyValueTuples =
                [
                    (1, Input.Note_1),
                    (2, Input.Note_2),
                ];
                foreach ((int DisplayOrder, string? Text) legacyValueTuple in legacyValueTuples)
                {
                    int displayOrder = legacyValueTuple.DisplayOrder;
                    string? text = legacyValueTuple.Text;
                    // The display order, rendered as text, becomes the id suffix. Note_1 of matter
                    // "M1" gets AggregateId("M1", "1") whether or not its text is null, so the ids
                    // stay the same across runs.
                    Frame<NotePacket> frame = new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, $"{displayOrder}"),
                            DisplayOrder = displayOrder,
                            Description = { Text = text },
                            Parent = PolymorphicIds.From(matterId, matterType)
                        }
                    }.CreateIfValid();
                    yield return frame;
                }
            }

            // Each tuple pairs a custom field definition id, looked up by matter table and field
            // name, with a string value. Dates are shifted to the target time zone and then passed
            // through StringValue. Receipt status and petition type are mapped to preset ids. The
            // person and company sponsors are mapped to contact and company ids. The consular
            // number and file number are passed through unchanged.
            if (Include_MatterCustomFieldValue.IsEnabled(false))
            {
                (string? Id, string? Value)[] customFieldValueTuples =
                [
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Approval_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Approval_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Consular_Interview_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Consular_Interview_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Denial_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Denial_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Denied_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Denied_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Filing_Ins_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Filing_Ins_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Form_Exp_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Form_Exp_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Lca_Assign_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Lca_Assign_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Lca_Effective_Till),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Lca_Effective_Till.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Open_Class_Approval_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Open_Class_Approval_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Petition_ApprovalDate),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Petition_ApprovalDate.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Petition_Form_Exp_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Petition_Form_Exp_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Petition_Valid_Date_From),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Petition_Valid_Date_From.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Petition_Valid_Date_Till),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Petition_Valid_Date_Till.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Primary_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Primary_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Receipt_Aoorival_Received_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Receipt_Aoorival_Received_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Receipt_Notice_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Receipt_Notice_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Withdrawn_Date),
                        CustomFieldValuePacket.StringValue(Input.Custom_Matter_Withdrawn_Date.WithTimeZone(TargetTimeZone.Value))
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Receipt_Status),
                        GetReceiptStatusPresetId(Input.Custom_Matter_Receipt_Status)
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Person_SponsorId),
                        GetContactId(Input.Custom_Matter_Person_Sponsor_Id)
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Company_SponsorId),
                        GetCompanyId(Input.Custom_Matter_Sponsor_CompanyId)
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_PetitionType),
                        GetPetitionTypePresetId(Input.Custom_Matter_PetitionType)
                    ),
                    (
                        GetCustomFieldDefinitionId(matterType, Custom_Matter_Consular_Number),
                        Input.Custom_Matter_Consular_Number
                    ),
                    (
                        // There is already a stock custom field name `Custom_Matter_File_Number` but conflicting with the field from the server.
                        GetCustomFieldDefinitionId(matterType, CustomFieldDefinitionPacketNames.File_Number),
                        Input.Custom_Matter_File_Number
                    ),
                ];
                // One value frame is built per tuple, including tuples whose value is null.
                foreach ((string? customFieldDefinitionId, string? value) in customFieldValueTuples)
                {
                    // The id combines the matter id and the definition id, so each field has one
                    // value id per matter. The same definition id is also set on the nested
                    // CustomFieldDefinition reference.
                    Frame<CustomFieldValuePacket> frame = new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterId, customFieldDefinitionId),
                            Value = value,
                            Parent = PolymorphicIds.From(matterId, matterType),
                            CustomFieldDefinition = { Id = customFieldDefinitionId }
                        }
                    }.CreateIfValid();
                    yield return frame;
                }
            }
        }
    }
}
