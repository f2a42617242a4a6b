/*
 * Turns one case-table record into a stream of migration packets: a matter, four status notes, six
 * participating-user links, six custom field values and one office link. Each group is emitted
 * only when its own include switch reports enabled. Every child packet builds its id from the
 * matter id and points back to the matter through MatterId and MatterType, not through the matter
 * packet itself. The primary client comes from the injected per-matter client cache.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

class MatterAgent_CaseTable : Agent<Matter_CaseTable, Include_Any>
{
    /// <summary>
    /// Each include switch is set at construction because it is required, and is read here only
    /// through IsEnabled to gate one packet group.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    /// <summary>
    /// Looked up by the source record id; the first client listed for a matter is treated as its
    /// primary client.
    /// </summary>
    public required Contact_Client_Cache_ByMatter ClientsByMatter { protected get; init; }
    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter_CaseTable Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the parent or owner id in every packet this record produces.
        string MatterId = Id_Matter_CaseTable(Input.Id);
        string MatterType = MigrationDbContextTables.MatterPacket;

        { // Matter
            // The lookup runs even when matter output is disabled. If the matter has no clients,
            // FirstOrDefault gives null and a null ContactId is passed on.
            string PrimaryClient_Contacts = Id_Contact_Contacts(ClientsByMatter.ByIds[Input.Id]
                .FirstOrDefault()?.ContactId);

            if (Include_Matter.IsEnabled())
            {
                // Only two stages map to open states: UnderConsideration becomes Pending and Open
                // becomes Active. Every other value, including any stage added later to the enum,
                // falls to Closed.
                PacketStatus PacketStatus = Input.Stage switch
                {
                    Matter_CaseTable_Stage.UnderConsideration => UniversalMigrator.Storage.PacketStatus.Pending,
                    Matter_CaseTable_Stage.Open => UniversalMigrator.Storage.PacketStatus.Active,
                    _ => UniversalMigrator.Storage.PacketStatus.Closed,
                };

                // The matter packet is created with Create, while every child packet below uses
                // CreateIfValid. The matter stage id is derived from the first status slot's
                // subject.
                yield return new Frame<MatterPacket> { Original = { Status = PacketStatus, Id = MatterId, ReferenceCode = Input.DisplayNumber,
                    Subject = Input.Subject, Description = Input.Description, Date_Closed = Input.Timeline_Closed,
                    ClientContact = { Id = PrimaryClient_Contacts },
                    MatterStage = { Id = Id_MatterStage_CaseStatusTypes(Input.Status0_Subject) },
                    PracticeArea = { Id = Input.PracticeAreaId },
                    Created = { At = Input.Created_At }, Updated = { At = Input.Updated_At } } }.Create(); }
        }
        { // MatterNote
            // The record carries four fixed status slots, and each one yields a note even when its
            // fields are empty.
            if (Include_MatterNote.IsEnabled())
            {
                (string Note_Title, string Note_Subject, string? Note_Description, System.DateTime? Note_Date)[] _Notes =
                [
                    (NoteSecondaryIds.CaseStatus0, Input.Status0_Subject, Input.Status0_Description, Input.Status0_Date),
                    (NoteSecondaryIds.CaseStatus1, Input.Status1_Subject, Input.Status1_Description, Input.Status1_Date),
                    (NoteSecondaryIds.CaseStatus2, Input.Status2_Subject, Input.Status2_Description, Input.Status2_Date),
                    (NoteSecondaryIds.CaseStatus3, Input.Status3_Subject, Input.Status3_Description, Input.Status3_Date),
                ];

                foreach (var (Note_Title, Note_Subject, Note_Description, Note_Date) in _Notes)
                {
                    // The subject is prefixed with the slot title when either the subject or the
                    // description has text. For example, subject "Filed" in slot CaseStatus1
                    // becomes "[<CaseStatus1 title>] Filed". A blank subject with a description
                    // becomes the title followed by a trailing space.
                    string Note_Subject_Composed = Note_Subject;
                    if (System.StringExtensions_NullAndEmpty.IsNotBlank(Note_Subject_Composed) ||
                        System.StringExtensions_NullAndEmpty.IsNotBlank(Note_Description))
                    {
                        Note_Subject_Composed = $"[{Note_Title}] {Note_Subject}";
                    }

                    // The id joins the matter id and the slot title, so each slot maps to one note
                    // per matter.
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, Note_Title),
                            Subject = Note_Subject_Composed,
                            Description = TextMember.FromText(Note_Description),
                            Date = Note_Date,
                            Parent = PolymorphicIds.From(MatterId, MatterType),
                        },
                    }.CreateIfValid();
                }
            }
        }
        { // MatterParticipatingUser
            // All six user slots use RepresentingAttorney participation and differ only in role. A
            // null user id still produces a frame, which is passed to CreateIfValid.
            if (Include_MatterParticipatingUser.IsEnabled())
            {
                (string? User_Id, string Role, string Participation)[] _Users =
                [
                    (Input.User_Atty, UserRole.Attorney, MatterParticipation.RepresentingAttorney),
                    (Input.User_Billing, UserRole.BillingManager, MatterParticipation.RepresentingAttorney),
                    (Input.User_Div, UserRole.Administrator, MatterParticipation.RepresentingAttorney),
                    (Input.User_Rainmaker, UserRole.Rainmaker, MatterParticipation.RepresentingAttorney),
                    (Input.User_Secretary, UserRole.Secretary, MatterParticipation.RepresentingAttorney),
                    (Input.User_Supervisor, UserRole.Supervisor, MatterParticipation.RepresentingAttorney),
                ];

                foreach (var (User_Id, Role, Participation) in _Users)
                {
                    // Because the roles differ, the id built from the matter, role and
                    // participation is distinct for each slot within a matter.
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, Role, Participation),
                            Matter = { Id = MatterId },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = User_Id,
                                Role = Role,
                            },
                        },
                    }.CreateIfValid();
                }
            }
        }
        { // MatterCustomFieldValue
            // Location comes from a plain record field, while the other values come from Custom_
            // fields. Null values still go through CreateIfValid.
            if (Include_MatterCustomFieldValue.IsEnabled())
            {
                (string? CustomFieldDefinitionId, string? Value)[] _CustomFields =
                [
                    (CustomFieldDefinitionPacketNames.Account_Number, Input.Custom_AccountNumber),
                    (CustomFieldDefinitionPacketNames.Location, Input.Location),
                    (CustomFieldDefinitionPacketNames_Referral1, Input.Custom_Referral1),
                    (CustomFieldDefinitionPacketNames_Referral2, Input.Custom_Referral2),
                    (CustomFieldDefinitionPacketNames_Referral3, Input.Custom_Referral3),
                    (CustomFieldDefinitionPacketNames_Referral_Secondary, Input.Custom_Referral_Secondary),
                ];

                foreach (var (CustomFieldDefinitionId, Value) in _CustomFields)
                {
                    // The id combines the matter id with the definition id, giving one value per
                    // field per matter.
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, CustomFieldDefinitionId),
                            Value = Value,
                            Parent = PolymorphicIds.From(MatterId, MatterType),
                            CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                        },
                    }.CreateIfValid();
                }
            }
        }
        { // OfficeParticipatingMatter
            if (Include_OfficeParticipatingMatter.IsEnabled())
            {
                // The source office id is translated through GetOfficeId before use. The result
                // may be null.
                string? OfficeId = GetOfficeId(Input.OfficeId);

                yield return new Frame<OfficeParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterType, MatterId),
                        Office = { Id = OfficeId },
                        Participant =
                        {
                            Type = MatterType,
                            Id = MatterId,
                        },
                    },
                }.CreateIfValid();
            }
        }
    }
}
