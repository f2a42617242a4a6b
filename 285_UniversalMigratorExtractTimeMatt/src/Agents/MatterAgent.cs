/*
 * Turns each legacy Matter record into a lazy stream of migration packets: the matter itself, its
 * primary staff as participants, its memo as a note, three custom field values, a category
 * mirroring the matter, and a link placing the matter in that category. ConvertItemAsync checks
 * each include flag on its own through FlagOptions, so any subset of these groups is produced,
 * always in this order. All packets are keyed from the matter's Id, alone or combined through
 * Frame.AggregateId, which lets the packets refer to one another. Local timestamps are given the
 * TargetTimeZone value.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// The include flags must be set when the agent is built; each one gates one block of output in
    /// ConvertItemAsync.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_MatterCategory Include_MatterCategory { protected get; init; }
    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        var matterId = Input.Id;
        // The matter packet table name is used as the parent type for notes and custom field
        // values and as part of each custom field definition id.
        var matterType = MigrationDbContextTables.MatterPacket;

        if (FlagOptions.IsEnabled(Include_Matter)) {
            var practiceAreaId = Input.Codes.Coalesce();

            // An archived matter is always Completed, whatever its Status text; otherwise Status
            // is parsed, and if that gives null the status falls back to the enum's default value.
            var status = (Input.Archived) ? PacketStatus.Completed :
                PacketStatuses.Parse(Input.Status) ?? default;

            // Unlike the participant, note and custom field frames, this frame is emitted with
            // Create rather than CreateIfValid.
            yield return new Frame<MatterPacket>() {
                Original = {
                    Status = status,
                    Id = matterId,
                    ReferenceCode = Input.Display_Number,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Date_Opened = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                    ClientContact = { Id = Input.ContactId },
                    MatterStage = { Id = Input.Status },
                    PracticeArea = { Id = practiceAreaId },
                    Created = {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(UserName_to_Id(Input.Created_By_User_UserName))
                    },
                    Updated = {
                        At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value)
                    }
                }
            }.Create();
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser)) {
            // The primary staff initials can map to several user ids; each one gets its own
            // Responsible Attorney participant, with an id built from the matter id and that staff
            // id.
            var staffIds = Initials_to_Ids(Input.Primary_Staff_Initials);

            foreach (var staffId in staffIds) {
                yield return new Frame<MatterParticipatingEntityPacket>() {
                    Original = {
                        Id = Frame.AggregateId(matterId, staffId),
                        Matter = { Id = matterId },
                        Participant = {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = staffId,
                            Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney
                        }
                    }
                }.CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_MatterNote)) {
            // Passing nameof(Input.Memo) yields the literal text "Memo". That text is combined
            // with the matter id, so each matter has a single note id for its memo.
            yield return new Frame<NotePacket>() {
                Original = {
                    Id = Frame.AggregateId(nameof(Input.Memo), Input.Id),
                    Description = TextMember.FromText(Input.Memo),
                    Parent = PolymorphicIds.From(matterId, matterType),
                    Created = {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value)
                    },
                    Updated = {
                        At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value)
                    }
                }
            }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue)) {
            // Three fixed rows are emitted. The contact display number is stored as the external
            // reference code with Pending status, and the two PcLaw values are stored with
            // Archived status. The value id pairs the matter id with the field name. The
            // definition id pairs the matter table name with the field name, so every matter's
            // values point to the same definitions.
            foreach (var (status, customFieldDefinitionId, value) in new TupleArray<PacketStatus, string, string?>(
            (PacketStatus.Pending, CustomFieldDefinitionPacketNames.External_ReferenceCode, Input.Contact_Display_Number),
            (PacketStatus.Archived, PcLaw_Matter_Id, Input.PcLaw_Matter_Id),
            (PacketStatus.Archived, PcLaw_Matter_ReferenceCode, Input.PcLaw_Matter_ReferenceCode)
            )) {
                yield return new Frame<CustomFieldValuePacket>() {
                    Original = {
                        Status = status,
                        Id = Frame.AggregateId(matterId, customFieldDefinitionId),
                        Value = value,
                        Parent = PolymorphicIds.From(matterId, matterType),
                        CustomFieldDefinition = { Id = Frame.AggregateId(matterType, customFieldDefinitionId) }
                    }
                }.CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_MatterCategory)) {
            // The category takes the matter's own id, reference code, subject and description, so
            // each matter gets a category with the same id as itself.
            yield return new Frame<MatterCategoryPacket>() {
                Original = {
                    Id = matterId,
                    ReferenceCode = Input.Display_Number,
                    Subject = Input.Subject,
                    Description = Input.Description,
                }
            }.Create();
        }

        if (FlagOptions.IsEnabled(Include_MatterCategoryParticipatingMatter)) {
            var IsParent = MatterCategoryParticipatingEntityPacketKind.Parent;

            // The link id combines the matter id, the Parent kind and the text "1". The link makes
            // the matter the parent participant of its own category, at display order 1.
            yield return new Frame<MatterCategoryParticipatingEntityPacket>() {
                Original = {
                    Id = Frame.AggregateId(matterId, IsParent, $"{1}"),
                    DisplayOrder = 1,
                    MatterCategory = { Id = matterId },
                    Participant = {
                        Type = matterType,
                        Id = matterId,
                        Kind = IsParent
                    }
                }
            }.Create();
        }
    }
}
