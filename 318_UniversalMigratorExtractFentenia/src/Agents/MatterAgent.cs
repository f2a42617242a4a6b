/*
 * Turns one legacy Matter row into a lazy stream of migration frames. It yields the matter packet,
 * links for two attorney roles, up to three notes, a matter category with a parent link back to
 * the matter, and two custom field values. Each kind of output has its own include switch, so any
 * subset can be emitted. Every frame is keyed off the same case id built from the matter's Id.
 * Frames are yielded in a fixed order: the matter first, then the records that point back to it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each required switch below gates one kind of output in ConvertItemAsync. It is set once at
    /// construction and can be read only by this agent and its subclasses.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_MatterCategory Include_MatterCategory { protected get; init; }
    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // The case id is reused as the parent key for participants, notes, the category link and
        // custom field values, so changing its format would break all of those references.
        string caseId = $"{Input.Id}";
        string caseTable = MigrationDbContextTables.MatterPacket;

        if (Include_Matter.IsEnabled())
        {
            string referenceCode = Input.MatterIdString;

            // Opened and closed dates are local values tagged with the target zone, while created
            // and updated stamps are UTC values converted into it.
            Frame<MatterPacket> _case = new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Closed,
                    Id = caseId,
                    ReferenceCode = referenceCode,

                    Subject = Input.ShortFileName,
                    Description = Input.Summary,

                    Date_Closed = Input.Closed_At_Local.WithTimeZone(TargetTimeZone.Value),
                    Date_Opened = Input.Opened_At_Local.WithTimeZone(TargetTimeZone.Value),

                    ClientContact = { Id = $"{Input.ClientId}" },
                    PracticeArea = { Id = $"{Input.PracticeAreaId}" },

                    Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                }
            }.Create();

            yield return _case;
        }

        (bool IsEnabled, long? UserId, string Role)[] roles =
        [
            (Include_MatterParticipatingUser.IsEnabled(), Input.OriginatingAttorneyId, CustomFieldDefinitionPacketNames.OriginatingAttorney),
            (Include_MatterParticipatingUser.IsEnabled(), Input.ResponsibleAttorneyUserId, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
        ];

        // Both roles read the same switch, so enabling participating users emits both the
        // originating and the responsible attorney link, or neither.
        foreach ((bool IsEnabled, long? UserId, string Role) role in roles)
        {
            if (role.IsEnabled == false) { continue; }

            // The Id combines the case id and the role name, so a matter gets one distinct link id
            // per role even when the same user holds both roles.
            Frame<MatterParticipatingEntityPacket> matterUser = new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId([caseId, role.Role]),
                    Matter = { Id = caseId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = $"{role.UserId}",
                        Role = role.Role,
                    },
                }
            }.CreateIfValid();

            yield return matterUser;
        }

        // Each note kind has a fixed InternalId, so a note keeps the same id whether or not the
        // other notes are blank.
        if (Include_MatterNote.IsEnabled())
        {
            (string Subject, string Text, int InternalId)[] notes =
            [
                ("Matter memo", Input.Memo, 1),
                ("Matter extra info", Input.Other, 2),
                ("Matter Status Report", Input.StatusReport, 3),
            ];

            foreach ((string Subject, string Text, int InternalId) record in notes)
            {
                // Blank texts are skipped, so a matter yields between zero and three notes.
                if (record.Text.IsNotBlank() == false) { continue; }

                // The matter's opening date is used as the note date, and the note is attached to
                // the matter through the case id and the matter table.
                Frame<NotePacket> note = new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(["Matter_Note", $"{Input.Id}", $"{record.InternalId}"]),

                        Subject = record.Subject,
                        Description = TextMember.FromText(record.Text),
                        Date = Input.Opened_At_Local.WithTimeZone(TargetTimeZone.Value),

                        Parent = PolymorphicIds.From(caseId, caseTable),

                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) },
                    }
                }.Create();

                yield return note;
            }
        }

        // One category is made per matter, and it reuses the matter's file name as its subject and
        // its summary as its description.
        if (Include_MatterCategory.IsEnabled())
        {
            Frame<MatterCategoryPacket> matterCategory = new Frame<MatterCategoryPacket>()
            {
                Original =
                {
                    Id = GetMatterCategoryId(Input.Id),

                    Subject = Input.ShortFileName,
                    Description = Input.Summary
                }
            }.Create();

            yield return matterCategory;
        }

        if (Include_MatterCategoryParticipatingMatter.IsEnabled())
        {
            // The id from GetMatterParticipantId only feeds the link's own Id; the participant
            // itself points at the matter through the case id.
            string modelId = GetMatterParticipantId(Input.Id);
            string modelKind = MatterCategoryParticipatingEntityPacketKind.Parent;

            // The link Id joins the participant id, the Parent kind and the constant 1, and the
            // link references the same category id that was built for the category frame above.
            Frame<MatterCategoryParticipatingEntityPacket> matterCategoryParticipant = new Frame<MatterCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId([modelId, modelKind, $"{1}"]),

                    MatterCategory = { Id = GetMatterCategoryId(Input.Id) },
                    Participant =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                        Id = caseId,
                        Kind = modelKind,
                    },
                }
            }.Create();

            yield return matterCategoryParticipant;
        }

        // Two values are written per matter: the client name, and the client id string as the
        // external reference code.
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string DefinitionId, string Value)[] customFields =
            [
                (CustomFieldDefinitionPacketNames.Client, Input.ClientName),
                (CustomFieldDefinitionPacketNames.External_ReferenceCode, Input.ClientIdString),
            ];

            foreach ((string DefinitionId, string Value) customField in customFields)
            {
                // The definition id is built from the matter table and the definition name only,
                // so it is shared by all matters. The value id adds the case id, which gives each
                // matter one value per definition.
                Frame<CustomFieldValuePacket> caseCusto = new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([caseId, caseTable, customField.DefinitionId]),
                        Value = customField.Value,
                        Parent = PolymorphicIds.From(caseId, caseTable),

                        CustomFieldDefinition = { Id = Frame.AggregateId([caseTable, customField.DefinitionId]) },
                    }
                }.CreateIfValid();

                yield return caseCusto;
            }
        }
    }
}
