/*
 * Converts each cached MerusCase matter record into a stream of migration packet frames.
 * GetItemsAsync hands the matter cache to the base agent as the item source, and ConvertItemAsync
 * yields frames for each record. The frames are error reports when the case file is missing, the
 * matter itself, a note from special handling comments, one participating-user entry per staff
 * role, custom field values and a matter category link. Each group is gated by its own Include
 * switch. All child frames are keyed off the header id rendered as a string.
 */
namespace UniversalMigrator.Extract.MerusCase.Agents;

#region Używanie dyrektywów

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

#endregion

/// <summary>
/// Each Include_ property switches one group of frames in ConvertItemAsync on or off independently
/// of the others.
/// </summary>
internal class MatterAgent : Agent<MatterItemJson, Include_Any>
{
    #region Deklaracje właściwości

    public required Include_Matter Include_Matter { protected get; init; }

    public required Include_MatterNote Include_MatterNote { protected get; init; }

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

    /// <summary>
    /// Supplies the matter records that GetItemsAsync returns.
    /// </summary>
    public required UniversalMigrator.Common.MerusCase.Caching.MatterItemApiCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Looked up by the case status id; the entry's Slug is parsed into the matter packet status.
    /// </summary>
    public required UniversalMigrator.Common.MerusCase.Caching.MatterStageListApiCache StatusCache
    {
        protected get;
        init;
    }

    #endregion

    #region Metody przesłonięte

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterItemJson Header, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var CaseFile = Header.CaseFile;
        // The string form of the header id serves as the matter Id. It is also the root of every
        // aggregate child id, so the same matter always yields the same child ids.
        var Id = $"{Header.Id}";
        var PacketKind = MigrationDbContextTables.MatterPacket;

        // Error frames are emitted only when the case file is absent. The matter packet below is
        // still written for the same Id, marked Deleted.
        if (Include_Matter.IsEnabled() && CaseFile == null)
        {
            var Errors = Header.Errors.EmptyIfNull().ToList();
            var Subject = _("Cannot find matter [id: {0}]", Id);

            // Guarantees at least one error frame even when the response carried no error list.
            if (Errors.IsEmpty())
            {
                Errors.Add(new ErrorJson
                {
                    ErrorType = _("UnknownError"),
                    ErrorMessage = Subject,
                });
            }

            foreach (var (Index, Error) in Errors.WithIndexes())
            {
                // Error frames get random ids, so they are not stable between runs. DisplayOrder
                // follows the position in the error list.
                yield return new Frame<ErrorPacket>
                {
                    Original =
                    {
                        Id = Frame.RandomId(),
                        Kind = _("Matter"),
                        DisplayOrder = Index,
                        ReferenceCode = Error.ErrorType ?? Empty,
                        Subject = Subject,
                        Description = Error.ErrorMessage ?? Empty,
                        Parent = PolymorphicIds.From(Id, PacketKind),
                    },
                    Source =
                    {
                        Content = Error.Serialize(),
                        View_Url = GetViewUrl(Header),
                    },
                }.Create();
            }
        }

        if (Include_Matter.IsEnabled())
        {
            // The client is the first non-null of applicant contact, bill-to contact and invoice
            // attention contact. For example, applicant null and bill-to 42 gives 42. If all three
            // are null, $"{Client}" renders as an empty string.
            var Client = new[]
            {
                Header.Applicant?.Contact?.Id,
                CaseFile?.BillTo_Contact_Id,
                CaseFile?.Invoice_Attn_Contact_Id,
            }.WhereIsNotNull().AsNullable().FirstOrDefault();

            // When the status lookup yields nothing or the slug does not parse, the status falls
            // back to the enum default.
            var PacketStatus = PacketStatuses.Parse(StatusCache.ById.TryGetValue(CaseFile?.Case_Status_Id, null!)?.Slug) ??
                               default;

            // A missing or deleted case file overrides whatever status the slug produced.
            if (CaseFile == null || (CaseFile?.Deleted ?? false))
            {
                PacketStatus = PacketStatus.Deleted;
            }

            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = PacketStatus,
                    Id = Id,
                    ReferenceCode = CaseFile?.File_Number ?? Empty,
                    Subject = CaseFile?.Name ?? Empty,
                    Description = CaseFile?.Comments ?? Empty,
                    Date_Closed = MerusDate(CaseFile?.Date_Closed),
                    Date_Opened = MerusDate(CaseFile?.Date_Opened),
                    ClientContact = { Id = $"{Client}" },
                    MatterStage = { Id = $"{CaseFile?.Case_Status_Id}" },
                    PracticeArea = { Id = $"{CaseFile?.Case_Type_Id}" },
                    Created = { At = MerusDate(CaseFile?.Created) },
                    Updated = { At = MerusDate(CaseFile?.Modified) },
                },
                Source =
                {
                    Content = Header.Serialize(),
                    View_Url = GetViewUrl(Header),
                },
            }.Create();
        }

        // The note is produced only for non-blank text. Its id is built from the matter id alone,
        // so there is at most one such note per matter.
        if (Include_MatterNote.IsEnabled() &&
            CaseFile?.Special_Handling_Comments.Coalesce() is { } SpecialHandlingComments &&
            SpecialHandlingComments.IsNotBlank())
        {
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Id, _("Case"), _("Comment")),
                    Subject = _("Case Comment"),
                    Description = TextMember.FromHtml(SpecialHandlingComments),
                    Parent = PolymorphicIds.From(Id, PacketKind),
                },
            }.Create();
        }

        if (Include_MatterParticipatingUser.IsEnabled())
        {
            (long? Participant, string Role)[] Participants =
            [
                (CaseFile?.Attorney_4, _("Attorney")),
                (CaseFile?.Attorney_Handling, _("Attorney_Handling")),
                (CaseFile?.Attorney_Responsible, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (CaseFile?.Hearing_Rep, _("Hearing_Rep")),
                (CaseFile?.Paralegal_Handling, _("Paralegal_Handling")),
                (CaseFile?.Secretary_Handling, _("Secretary_Handling")),
                (CaseFile?.Senior_Associate_Handling, _("Senior_Associate_Handling")),
                (CaseFile?.Staff_4, _("Staff")),
            ];

            // Seeded with "0" and never added to, so only a participant id of 0 is blanked. A null
            // participant already renders as an empty string. For example, Attorney_4 = 0 gives
            // UserId "", while 17 gives "17".
            var Ids = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
            {
                _("0"),
            };

            foreach (var (Participant, Role) in Participants)
            {
                var UserId = $"{Participant}";

                if (Ids.Contains(UserId))
                {
                    UserId = Empty;
                }

                // A frame is emitted for every role even when the user id is empty. Its id
                // combines matter id and role, giving one entry per role per matter.
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Role),
                        Matter = { Id = Id },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = UserId,
                            Role = Role,
                        },
                    },
                }.Create();
            }
        }

        // Value ids include the matter id, while the definition id combines only packet kind and
        // field name, so all matters share one definition per field.
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string Definition, string StringValue)[] Properties =
            [
                (CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldValuePacket.StringValue(CaseFile?.Case_File_Number)),
                (CustomFieldDefinitionPacketNames.Court, GetCourtId(CaseFile?.Venue_Id)),
                (CustomFieldDefinitionPacketNames.CourtCase_Caption, CustomFieldValuePacket.StringValue(CaseFile?.Caption)),
                (CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction, CustomFieldValuePacket.StringValue(CaseFile?.Case_Jurisdiction)),
                (CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(CaseFile?.File_Location)),
            ];

            foreach (var (Definition, StringValue) in Properties)
            {
                // These frames use CreateIfValid rather than Create.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, PacketKind, Definition),
                        Value = StringValue,
                        Parent = PolymorphicIds.From(Id, PacketKind),
                        CustomFieldDefinition = { Id = Frame.AggregateId(PacketKind, Definition) },
                    },
                }.CreateIfValid();
            }
        }

        if (Include_MatterCategoryParticipatingMatter.IsEnabled())
        {
            // The link reuses the matter Id as its own id and places the matter as a child of the
            // category derived from Group_Uuid.
            yield return new Frame<MatterCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    MatterCategory = { Id = GetMatterCategoryId(CaseFile?.Group_Uuid) },
                    Participant =
                    {
                        Type = PacketKind,
                        Id = Id,
                        Kind = MatterCategoryParticipatingEntityPacketKind.Child,
                    },
                },
            }.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<MatterItemJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache object itself is returned as the asynchronous item sequence.
        return Cache;
    }

    #endregion
}
