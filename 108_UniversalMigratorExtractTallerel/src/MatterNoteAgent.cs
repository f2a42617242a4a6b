/*
 * Turns each note listed for a matter into migration frames, choosing the frame kind from the
 * note's type tag. GetItemsAsync hands the agent the injected NoteApiQuery. For each item,
 * ConvertItemAsync fetches the full note by id and serializes the summary and the full record
 * together as source content. Plain notes become NotePacket frames. Tasks become TaskEntryPacket
 * frames with matter and assignee links. SMS, fax and phone-call notes become CommunicationPacket
 * frames with participants; email notes have their leading header lines parsed into a subject and
 * address lists; any other tag becomes an UnmappedEntityPacket. Comments on the full record become
 * child frames whose ids combine the note id and the comment id, and every yielded frame sits
 * behind one of the required Include_* settings.
 */
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents
{
	internal partial class MatterNoteAgent : Agent<NoteJson, Include_Any>
    {
        /// <summary>
        /// Gates both the note frame and each of its comment frames in the plain-note branch, so
        /// turning it off drops the comments too.
        /// </summary>
        public required Include_MatterNote Include_MatterNote { protected get; init; }

        /// <summary>
        /// Wraps the whole task branch, so the related-matter, assignee and task-comment includes
        /// below only take effect while this one is enabled.
        /// </summary>
        public required Include_TaskEntry Include_TaskEntry { protected get; init; }
        public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
        public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
        public required Include_TaskEntryNote Include_TaskEntryNote { protected get; init; }

        /// <summary>
        /// Gates the main communication frame and also the per-comment communication frames in the
        /// SMS/fax/phone-call branch, plus the email communication frame.
        /// </summary>
        public required Include_Communication Include_Communication { protected get; init; }
        /// <summary>
        /// Unlike the other includes, the contact and user includes are queried with Includes_Child
        /// for each participant value rather than with IsEnabled.
        /// </summary>
        public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
        public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
        public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
        public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }
        public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
        public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

        /// <summary>
        /// Consulted only for notes whose type tag matches none of the handled branches.
        /// </summary>
        public required Include_UnmappedEntity Include_UnmappedEntity { protected get; init; }

        /// <summary>
        /// The item source; GetItemsAsync returns it unchanged, so enumeration, paging and
        /// cancellation are whatever this query does.
        /// </summary>
        public required NoteApiQuery Cache { protected get; init; }

        protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }

        /// <summary>
        /// Yields zero or more frames per note; because this is an async iterator, nothing runs
        /// until the caller starts enumerating, and each yielded frame is produced lazily.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {
            // String form of the project id; every frame that links back to the matter uses it as
            // the MatterPacket id.
            var MatterId = $"{Input.ProjectId}";
            NoteJson? FullInput = null;

            var NoteId = $"{Input.Id}";

            // The author's (type, value) pair serves as Created.By in every branch and as the
            // sender participant in the SMS/fax/phone-call branch.
            var (SourceType, SourceValue) = GetUserType(Input.Author);

            var _unused_CommentCount = Input.CommentCount;

            // FullInput is still null here, so every note triggers one API fetch; the comment
            // loops read only this record and emit nothing when it is null.
            FullInput ??= await AgentContext.ApiClient.Note.GetAsync(Input.Id).DefaultAwait();

            // Both the list summary and the fetched record go into one serialized object, giving
            // the main frame of each branch the complete source data.
            var View_Content = Serialize(new
            {
                Input,
                FullInput,
            });

            // Special Handling of Note types.
            if (NoteJsonTypeTagDisplays.Note.Equals(Input.TypeTagDisplay))
            {
                if (Include_MatterNote.IsEnabled())
                {
                    // The note's parent is the matter, and its body is taken as plain text.
                    yield return new Frame<NotePacket>()
                    {
                        Original =
                        {
                            Id = NoteId,
                            Description = TextMember.FromText(Input.Body!),
                            Date = Input.CreatedAt,
                            Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
                            Created =
                            {
                                At = Input.CreatedAt,
                                By = PolymorphicIds.From(SourceType, SourceValue),
                            },
                        },
                        Source =
                        {
                            Content = View_Content,
                            View_Url = GetViewUrl(Input),
                        },
                    }.Create();
                }

                // The ?. and ?? [] together cover a null full record and a null Comments list,
                // both of which yield no comment frames.
                foreach (var Comment in FullInput?.Comments.EmptyIfNull() ?? [])
                {
                    if (Include_MatterNote.IsEnabled())
                    {
                        var (Comment_SourceType, Comment_SourceValue) = GetUserType(Comment.Author);

                        // A comment id 7 on note 42 gives AggregateId("42", "7"), which keeps
                        // comment ids distinct per note; the parent is the note's NotePacket.
                        yield return new Frame<NotePacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(NoteId, $"{Comment.Id}"),
                                Description = TextMember.FromText(Comment.Body ?? string.Empty),
                                Parent = PolymorphicIds.From(NoteId, MigrationDbContextTables.NotePacket),
                                Created =
                            {
                                At = Comment.CreatedAt,
                                By = PolymorphicIds.From(Comment_SourceType, Comment_SourceValue),
                            },
                            },
                            Source =
                            {
                                Content = Serialize(Comment),
                            },
                        }.Create();
                    }
                }
            }
            else if (NoteJsonTypeTagDisplays.Task.Equals(Input.TypeTagDisplay))
            {
                if (Include_TaskEntry.IsEnabled())
                {
                    // FullInput was assigned at the top, so this only calls the API again when
                    // that first fetch returned null; if it is still null, the task emits nothing.
                    FullInput ??= await AgentContext.ApiClient.Note.GetAsync(Input.Id).DefaultAwait();

                    if (FullInput is not null)
                    {
                        // Pinning the note to the project is the only signal used for priority:
                        // pinned gives High, anything else gives Normal.
                        var Priority = TaskEntryPacketPriority.Normal;

                        if (FullInput.IsPinnedToProject)
                        {
                            Priority = TaskEntryPacketPriority.High;
                        }

                        // The assignee feeds the assigned-to link and the completer feeds
                        // Completed.By; each is resolved through the same GetUserType mapping as
                        // the author.
                        var (Assigned_SourceType, Assigned_SourceValue) = GetUserType(FullInput.Assignee);
                        var (Completed_SourceType, Completed_SourceValue) = GetUserType(FullInput.Completer);

                        if (Include_TaskEntry.IsEnabled())
                        {
                            // Stage follows IsCompleted, Due comes from TargetDate, and Created
                            // mixes the full record's CreatedAt with the summary's author pair.
                            yield return new Frame<TaskEntryPacket>()
                            {
                                Original =
                            {
                                Id = NoteId,
                                Stage = FullInput.IsCompleted ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Active,
                                Description = TextMember.FromText(FullInput!.Body),
                                Due = { At = FullInput.TargetDate },
                                Priority = Priority,
                                Completed = { At = FullInput.CompletedDate, By = PolymorphicIds.From(Completed_SourceType, Completed_SourceValue) },
                                Created =
                                {
                                    At = FullInput.CreatedAt,
                                    By = PolymorphicIds.From(SourceType, SourceValue),
                                },
                            },
                                Source =
                            {
                                Content = View_Content,
                                View_Url = GetViewUrl(Input),
                            },
                            }.Create();
                        }

                        // Uses the note id both as the link's own id and as the task id, so each
                        // task has at most one matter link.
                        if (Include_TaskEntryRelatedMatter.IsEnabled())
                        {
                            yield return new Frame<TaskEntryRelatedEntityPacket>()
                            {
                                Original =
                            {
                                Id = NoteId,
                                TaskEntry = { Id = NoteId },
                                RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                            },
                            }.CreateIfValid();
                        }

                        // Same id scheme as the matter link; the assignee pair may come from a
                        // null Assignee, and the frame goes through CreateIfValid rather than
                        // Create.
                        if (Include_TaskEntryAssignedToUser.IsEnabled())
                        {
                            yield return new Frame<TaskEntryAssignedToEntityPacket>()
                            {
                                Original =
                            {
                                Id = NoteId,
                                TaskEntry = { Id = NoteId },
                                AssignedTo = PolymorphicIds.From(Assigned_SourceType, Assigned_SourceValue),
                            },
                            }.CreateIfValid();
                        }

                        // Task comments become NotePacket frames parented to the TaskEntryPacket
                        // instead of a NotePacket, and they are gated by Include_TaskEntryNote
                        // rather than Include_MatterNote.
                        foreach (var Comment in FullInput?.Comments.EmptyIfNull() ?? [])
                        {
                            var (Comment_SourceType, Comment_SourceValue) = GetUserType(Comment.Author);

                            if (Include_TaskEntryNote.IsEnabled())
                            {
                                yield return new Frame<NotePacket>()
                                {
                                    Original =
                                {
                                    Id = Frame.AggregateId(NoteId, $"{Comment.Id}"),
                                    Description = TextMember.FromText(Comment.Body ?? string.Empty),
                                    Parent = PolymorphicIds.From(NoteId, MigrationDbContextTables.TaskEntryPacket),
                                    Created =
                                    {
                                        At = Comment.CreatedAt,
                                        By = PolymorphicIds.From(Comment_SourceType, Comment_SourceValue),
                                    },
                                },
                                    Source =
                                {
                                    Content = Serialize(Comment),
                                },
                                }.Create();
                            }
                        }
                    }
                }
            }
            else if (NoteJsonTypeTagDisplays.Sms.Equals(Input.TypeTagDisplay) || NoteJsonTypeTagDisplays.Fax.Equals(Input.TypeTagDisplay) || NoteJsonTypeTagDisplays.PhoneCall.Equals(Input.TypeTagDisplay))
            {
                // Maps the three accepted tags to a communication kind, checking the tags in the
                // same order as the enclosing condition.
                var CommunicationKind = NoteJsonTypeTagDisplays.Sms.Equals(Input.TypeTagDisplay) ? CommunicationPacketKind.TextMessage
                    : NoteJsonTypeTagDisplays.Fax.Equals(Input.TypeTagDisplay) ? CommunicationPacketKind.Fax
                    : NoteJsonTypeTagDisplays.PhoneCall.Equals(Input.TypeTagDisplay) ? CommunicationPacketKind.PhoneCall
                    : (string?)CommunicationPacketKind.Unknown;

                if (Include_Communication.IsEnabled())
                {
                    // Here the body is read as HTML, whereas notes, tasks and comments use
                    // FromText; ConversationId is the note id, and the comment communications
                    // below share it.
                    yield return new Frame<CommunicationPacket>()
                    {
                        Original =
                        {
                            Id = NoteId,
                            Kind = CommunicationKind,
                            Body = TextMember.FromHtml(Input.Body!),
                            ConversationId = NoteId,
                            Created =
                            {
                                At = Input.CreatedAt,
                                By = PolymorphicIds.From(SourceType, SourceValue),
                            },
                        },
                        Source =
                        {
                            Content = View_Content,
                            View_Url = GetViewUrl(Input),
                        },
                    }.Create();
                }

                // Links the communication to its matter using the same id as the communication
                // itself.
                if (Include_CommunicationRelatedMatter.IsEnabled())
                {
                    yield return new Frame<CommunicationRelatedEntityPacket>()
                    {
                        Original =
                    {
                        Id = NoteId,
                        Communication = { Id = NoteId },
                        RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    },
                    }.Create();
                }

                // Source becomes the sender and Destination the recipient, with null treated as
                // empty, and only values starting with '+' are kept.
                if (Include_CommunicationParticipatingPhoneNumber.IsEnabled())
                {
                    // For example, Source "+15551234567" and Destination "Front desk" give a
                    // single frame with id AggregateId(NoteId, ".SourceId"); the fixed suffixes
                    // keep the two possible ids apart.
                    foreach (var (ParticipantId, Email, Role) in ((List<(string ParticipantId, string Email, CommunicationParticipatingPacketRole Role)>)[
                        (".SourceId", Input.Source ?? string.Empty, CommunicationParticipatingPacketRole.Sender),
                        (".DestinationId", Input.Destination ?? string.Empty, CommunicationParticipatingPacketRole.Recipient),
                    ])
                   .Where(x => x.Email.StartsWith('+')).ToList())
                    {
                        yield return new Frame<CommunicationParticipatingPhoneNumberPacket>()
                        {
                            Original =
                        {
                            Id = Frame.AggregateId(NoteId, ParticipantId),
                            Role = Role,
                            Communication = { Id = NoteId },
                            Participant =
                            {
                                PhoneNumber = Email,
                            },
                        },
                        }.CreateIfValid();
                    }
                }

                // Resolves each recipient to a (type, value) pair with the same mapping used for
                // the author.
                var Recipients = GetUserTypes(Input.Recipients);

                // The author goes first as Sender, followed by each recipient; the first item of
                // each GetUserType pair is stored as ParticipantId and the second as
                // ParticipantType.
                var parsedParticipants = new List<(string ParticipantId, string ParticipantType, CommunicationParticipatingPacketRole Role)>()
                {
                    (SourceType, SourceValue, CommunicationParticipatingPacketRole.Sender),
                };

                foreach (var (Recipient_SourceType, Recipient_SourceValue) in Recipients)
                {
                    parsedParticipants.Add((Recipient_SourceType, Recipient_SourceValue, CommunicationParticipatingPacketRole.Recipient));
                }

                // This list is built regardless of any include and is reused unchanged for every
                // comment further down.
                foreach (var (ParticipantId, ParticipantType, Role) in parsedParticipants)
                {
                    // A participant is emitted only when the contact include or the user include
                    // accepts its second value; there is no separate IsEnabled check.
                    if (!(Include_CommunicationParticipatingContact.Includes_Child(ParticipantType) || Include_CommunicationParticipatingUser.Includes_Child(ParticipantType)))
                    {
                        continue;
                    }

                    // The id combines the note id with the second value, Participant.Type receives
                    // that second value, and Participant.Id receives the first.
                    yield return new Frame<CommunicationParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(NoteId, ParticipantType),
                            Role = Role,
                            Communication = { Id = NoteId },
                            Participant =
                            {
                                Type = ParticipantType,
                                Id = ParticipantId,
                            },
                        },
                    }.CreateIfValid();
                }

                // Each attached document yields one link whose id combines the note id and the
                // file id, and whose kinds are fixed to Email and Attachment.
                if (Include_CommunicationRelatedDocumentFile.IsEnabled())
                {
                    foreach (var item in Input.Docs.EmptyIfNull())
                    {
                        var File_Id = $"{item.Id}";

                        yield return new Frame<CommunicationRelatedDocumentFilePacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(NoteId, File_Id),
                                Communication =
                                {
                                    Id = NoteId,
                                    Kind = CommunicationRelatedDocumentFilePacketKind.Email,
                                },
                                DocumentFile =
                                {
                                    Id = File_Id,
                                    Kind = CommunicationRelatedDocumentFilePacketKind.Attachment,
                                },
                            },
                        }.Create();
                    }
                }

                #region Comments

                // Each comment becomes its own communication in the parent's conversation, with
                // its own matter link and participants copied from the parent note.
                foreach (var Comment in FullInput?.Comments.EmptyIfNull() ?? [])
                {
                    // This id names the comment's communication and its matter link, and it
                    // prefixes that comment's participant ids.
                    var Comment_Id = Frame.AggregateId(NoteId, $"{Comment.Id}");

                    var (Comment_SourceType, Comment_SourceValue) = GetUserType(Comment.Author);

                    if (Include_Communication.IsEnabled())
                    {
                        yield return new Frame<CommunicationPacket>()
                        {
                            Original =
                            {
                                Id = Comment_Id,
                                Kind = CommunicationKind,
                                Body = TextMember.FromText(Comment.Body ?? string.Empty),
                                ConversationId = NoteId,
                                Created =
                            {
                                At = Comment.CreatedAt,
                                By = PolymorphicIds.From(Comment_SourceType, Comment_SourceValue),
                            },
                            },
                            Source =
                        {
                            Content = Serialize(Comment),
                        },
                        }.Create();
                    }

                    if (Include_CommunicationRelatedMatter.IsEnabled())
                    {
                        yield return new Frame<CommunicationRelatedEntityPacket>()
                        {
                            Original =
                            {
                                Id = Comment_Id,
                                Communication = { Id = Comment_Id },
                                RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                            },
                        }.Create();
                    }

                    // Iterates the parent note's author and recipients rather than anyone drawn
                    // from the comment itself, so the role has to be inferred.
                    foreach (var (ParticipantId, Email, Role) in parsedParticipants)
                    {
                        if (!(Include_CommunicationParticipatingContact.Includes_Child(Email) || Include_CommunicationParticipatingUser.Includes_Child(Email)))
                        {
                            continue;
                        }

                        var InferredRole = CommunicationParticipatingPacketRole.Recipient;

                        // A participant whose pair equals the comment author's pair becomes
                        // Sender; all others become Recipient, so the note's original author can
                        // be a recipient of a reply.
                        if (ParticipantId == Comment_SourceType && Email == Comment_SourceValue)
                        {
                            InferredRole = CommunicationParticipatingPacketRole.Sender;
                        }

                        // The id pairs the comment id with the participant's second value,
                        // mirroring the id scheme used for the parent note's participants.
                        yield return new Frame<CommunicationParticipatingEntityPacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(Comment_Id, Email),
                                Role = InferredRole,
                                Communication = { Id = Comment_Id },
                                Participant =
                                {
                                    Type = Email,
                                    Id = ParticipantId,
                                },
                            },
                        }.CreateIfValid();
                    }
                }

                #endregion
            }
            else if (NoteJsonTypeTagDisplays.Email.Equals(Input.TypeTagDisplay))
            {
                // Each header value starts empty and has a separate found flag; a field that never
                // matches stays an empty string in the frames below.
                var ParserResult_SubjectString = string.Empty;
                var ParserResult_SubjectString_Found = false;

                var ParserResult_FromString = string.Empty;
                var ParserResult_FromString_Found = false;

                var ParserResult_To = string.Empty;
                var ParserResult_To_Found = false;

                var ParserResult_Cc = string.Empty;
                var ParserResult_Cc_Found = false;

                var ParserResult_Bcc = string.Empty;
                var ParserResult_Bcc_Found = false;

                var ParserResult_Date = string.Empty;
                var ParserResult_Date_Found = false;

                // The body is split into a linked list of lines so that header lines can be taken
                // off the front, leaving the rest for the email body.
                var work_body = Input.Body.Coalesce().SplitLine().ToLinkedList();
                {
                    (Func<bool> IsSet, Regex Regex, Action<string> Set_Value)[] ParserList =
                    [
                        (() => !ParserResult_SubjectString_Found, GetEmailSubjectRegex, value => { ParserResult_SubjectString = value; ParserResult_SubjectString_Found = true; }),
                        (() => !ParserResult_FromString_Found, GetEmailFromRegex, value => { ParserResult_FromString = value; ParserResult_FromString_Found = true; }),
                        (() => !ParserResult_To_Found, GetEmailToRegex, value => { ParserResult_To = value; ParserResult_To_Found = true; }),
                        (() => !ParserResult_Cc_Found, GetEmailCcRegex, value => { ParserResult_Cc = value; ParserResult_Cc_Found = true; }),
                        (() => !ParserResult_Bcc_Found, GetEmailBccRegex, value => { ParserResult_Bcc = value; ParserResult_Bcc_Found = true; }),
                        (() => !ParserResult_Date_Found, GetEmailDateRegex, value => { ParserResult_Date = value; ParserResult_Date_Found = true; }),
                    ];

                    // Each pass takes the next line from the front, and the loop ends when no line
                    // is left or that line gives no string. ParserList pairs each header's
                    // still-missing check with its regex and setter.
                    while (work_body.GetConsumingEnumerableFirst().Coalesce() is string work_line)
                    {
                        // Set when some parser accepts the current line; this decides whether
                        // scanning continues to the next line.
                        var readNext = false;

                        foreach (var Parser in ParserList)
                        {
                            // IsSet returns true while the field is still missing, so each header
                            // is accepted at most once and a repeated header line is tried only
                            // against the others.
                            if (!Parser.IsSet())
                            {
                                continue;
                            }

                            // A line that the regex does not match yields no result, and the next
                            // parser is tried.
                            if (work_line.Parse().AsValues(Parser.Regex).TryGetValue(null) is not { } Result)
                            {
                                continue;
                            }

                            // Blank captures are rejected, so a bare "Cc:" line leaves Cc missing
                            // and falls through to the remaining parsers.
                            if (Result.Coalesce() is not { } Value || Value.IsNotBlank() is not true)
                            {
                                continue;
                            }

                            // The first parser that accepts the line wins, and the others are not
                            // tried on that line.
                            Parser.Set_Value(Value);

                            readNext = true;

                            break;
                        }

                        if (readNext)
                        {
                            continue;
                        }

                        // The first line no parser accepts ends the header scan. For example,
                        // "__Update__", "From: ...", "To: ...", "Hello" sets subject "Update" plus
                        // From and To, then stops at "Hello".
                        break;
                    }
                }

                if (Include_Communication.IsEnabled())
                {
                    // Subject is empty if no subject line was found, the body is built from the
                    // lines left in work_body, and Date.From comes from CreatedAt rather than the
                    // parsed Date header.
                    yield return new Frame<CommunicationPacket>()
                    {
                        Original =
                        {
                            Id = NoteId,
                            Kind = CommunicationPacketKind.Email,
                            Subject = ParserResult_SubjectString,
                            Body = TextMember.FromText(work_body.JoinLine(1)),
                            ConversationId = NoteId,
                            Date = { From = Input.CreatedAt },
                            Created =
                            {
                                At = Input.CreatedAt,
                                By = PolymorphicIds.From(SourceType, SourceValue),
                            },
                        },
                        Source =
                        {
                            Content = View_Content,
                            View_Url = GetViewUrl(Input),
                        },
                    }.Create();
                }

                if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
                {
                    // Only the From, To, Cc and Bcc values become participants, each with a fixed
                    // role; the parsed Date is not used here.
                    foreach (var (Role, Parser_Value) in (List<(CommunicationParticipatingPacketRole, string)>)[
                        (CommunicationParticipatingPacketRole.Sender, ParserResult_FromString),
                        (CommunicationParticipatingPacketRole.Recipient, ParserResult_To),
                        (CommunicationParticipatingPacketRole.Copied, ParserResult_Cc),
                        (CommunicationParticipatingPacketRole.BlindCopied, ParserResult_Bcc),
                    ])
                    {
                        // A set, so exact duplicate (name, address, text) entries within one
                        // header collapse into one participant.
                        var Results = new HashSet<(string DisplayName, string EmailAddress, string Fallback)>();

                        var remaining_email_string = Parser_Value;

                        // Repeatedly matches one participant at the very start of the remaining
                        // text; the loop ends once the regex stops matching there.
                        while (remaining_email_string.Parse().AsRegexMatches(GetEmailParticipantRegex).TryGetValue(null) is { } matches && matches.FirstOrDefault() is { } match)
                        {
                            var display_name = match.Groups["Name"].Value.Coalesce();
                            display_name = display_name.Trim(',', ' ');

                            var email_address = match.Groups["Email"].Value.Coalesce();

                            Results.Add((display_name, email_address, match.Value));
                            // Slicing by match length works because the pattern is anchored at the
                            // start, and every match consumes at least the bracket and mailto
                            // text, so the loop always advances.
                            remaining_email_string = remaining_email_string[match.Length..];
                        }

                        // Any text the regex could not consume, such as a bare address, is kept as
                        // one extra entry instead of being dropped.
                        if (remaining_email_string.IsNotBlank())
                        {
                            var email_address = remaining_email_string.Trim();

                            // The trimmed leftover becomes the display name with an empty email,
                            // and the untrimmed text is kept as the fallback content.
                            Results.Add((email_address, string.Empty, remaining_email_string));
                        }

                        // The ordinal goes into both the id and DisplayOrder, so participants are
                        // unique per note, role and position.
                        foreach (var (Ordinal, (DisplayName, EmailAddress, Fallback)) in Results.WithIndexes())
                        {
                            // The source content is the exact text that produced this participant,
                            // either the regex match or the leftover string.
                            yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
                            {
                                Original =
                            {
                                Id = Frame.AggregateId(NoteId, $"{Role}", $"{Ordinal}"),
                                Role = Role,
                                DisplayOrder = Ordinal,
                                Communication = { Id = NoteId },
                                Participant =
                                {
                                    Email = EmailAddress,
                                    Name = DisplayName,
                                },
                            },
                                Source =
                            {
                                Content = Fallback,
                            },
                            }.Create();
                        }
                    }
                }

                // As in the other communication branch, the matter link reuses the communication's
                // id.
                if (Include_CommunicationRelatedMatter.IsEnabled())
                {
                    yield return new Frame<CommunicationRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = NoteId,
                            Communication = { Id = NoteId },
                            RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                        },
                    }.Create();
                }

                // Attachments are linked exactly as in the SMS/fax/phone-call branch, one frame
                // per document, keyed by the note id and the file id.
                if (Include_CommunicationRelatedDocumentFile.IsEnabled())
                {
                    foreach (var item in Input.Docs.EmptyIfNull())
                    {
                        var File_Id = $"{item.Id}";

                        yield return new Frame<CommunicationRelatedDocumentFilePacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(NoteId, File_Id),
                                Communication =
                                {
                                    Id = NoteId,
                                    Kind = CommunicationRelatedDocumentFilePacketKind.Email,
                                },
                                DocumentFile =
                                {
                                    Id = File_Id,
                                    Kind = CommunicationRelatedDocumentFilePacketKind.Attachment,
                                },
                            },
                        }.Create();
                    }
                }
            }
            // Catch all if nothing above works.
            else
            {
                // Keeps the note's raw type tag (empty if null) as the kind and links it to the
                // matter, so tags no branch handles are still recorded.
                if (Include_UnmappedEntity.IsEnabled())
                {
                    yield return new Frame<UnmappedEntityPacket>()
                    {
                        Original =
                        {
                            Id = NoteId,
                            Kind = Input.TypeTagDisplay ?? string.Empty,
                            Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                        },
                        Source =
                        {
                            Content = View_Content,
                        },
                    }.Create();
                }
            }
        }


        /// <summary>
        /// Matches a whole line wrapped in double underscores and captures the inner text as the
        /// subject; IgnoreCase has no effect on this pattern.
        /// </summary>
        [GeneratedRegex(@"^__(?<Value>.*)__$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailSubjectRegex { get; }

        /// <summary>
        /// Case-insensitive "From:" at the line start, with optional whitespace, then the rest of
        /// the line as the value; ExplicitCapture keeps (\s) from creating a group.
        /// </summary>
        [GeneratedRegex(@"^From:(\s)*(?<Value>.*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailFromRegex { get; }
        /// <summary>
        /// Same shape as the From pattern, for a "To:" line.
        /// </summary>
        [GeneratedRegex(@"^To:(\s)*(?<Value>.*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailToRegex { get; }
        /// <summary>
        /// Same shape, for a "Cc:" line.
        /// </summary>
        [GeneratedRegex(@"^Cc:(\s)*(?<Value>.*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailCcRegex { get; }
        /// <summary>
        /// Same shape, for a "Bcc:" line.
        /// </summary>
        [GeneratedRegex(@"^Bcc:(\s)*(?<Value>.*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailBccRegex { get; }
        /// <summary>
        /// Same shape, for a "Date:" line; its value is only used to consume the line during the
        /// header scan.
        /// </summary>
        [GeneratedRegex(@"^Date:(\s)*(?<Value>.*)$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailDateRegex { get; }

        /// <summary>
        /// Matches an optional lazy name followed by a Markdown-style link
        /// [address](mailto:address); the \k&lt;Email&gt; backreference requires the mailto target
        /// to equal the bracketed text.
        /// </summary>
        [GeneratedRegex(@"^(?<Name>.*?)?\[(?<Email>.*?)\]\(mailto:\k<Email>\)", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
        private static partial Regex GetEmailParticipantRegex { get; }
    }
}
