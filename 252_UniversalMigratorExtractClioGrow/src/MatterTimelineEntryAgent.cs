/*
 * Turns matter timeline entries into migration packets. GetItemsAsync supplies the entries, and
 * ConvertItemAsync handles them one at a time. It picks out the entry's concrete record (a note,
 * calendar event, text message, email or task) and emits a keyed packet for it, plus link packets
 * for participants, assignees and the related matter. Each packet family is gated by its own
 * include option. The status frames for calendar, message, email and task entries are yielded
 * whatever the options say. All frames from one entry carry that entry's Key, so the links and the
 * status attach to the same record.
 */
namespace UniversalMigrator.Extract.ClioGrow.Agents;



partial class MatterTimelineEntryAgent : Agent<TimelineEntryJson, Include_Any>
{
    /// <summary>
    /// Gates only the note packet. Each Include_ property below likewise gates one packet family in
    /// ConvertItemAsync, and none of them suppresses a PacketStatus frame.
    /// </summary>
    public required Include_MatterNote Include_MatterNote { protected get; init; }

    /// <summary>
    /// Shared by the text message and email branches. The phone-number option below is read only
    /// for text messages, because emails carry no phone-number lists.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    /// <summary>
    /// The task packet is gated here, but the task branch emits it only for tasks with an empty
    /// Matters list.
    /// </summary>
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    /// <summary>
    /// The calendar status frame is not gated by these four options; only the entry packet and its
    /// links are.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

    /// <summary>
    /// This query is the whole item source: GetItemsAsync returns it unchanged.
    /// </summary>
    public required MatterTimelineEntryApiQuery Cache { protected get; init; }



    /// <summary>
    /// Each case sets Key from the record's id and yields its frames in a fixed order. Link packets
    /// reuse Key as PacketId, which ties them to the entry packet even when that packet's own
    /// option is off.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimelineEntryJson Root, QueryExtractorInputContext InputContext)
    {
        // Stays empty only on the default path, which yields nothing, so no frame is ever built
        // with an empty key.
        var Key = "";

        // The entry's own record is the payload of the typed TimelineEntryJson<T> that the client's
        // converter makes (as in ContactTimelineEntryAgent); a note that names no record is the
        // matter's (GetObj).
        switch (GetObj(Root))
        {
            // Notes yield a single packet and no PacketStatus frame, unlike the other record
            // kinds.
            case NoteTimelineEntryJson Input:

                Key = $"{Input.Id}";

                if (Include_MatterNote.IsEnabled())
                {
                    yield return new Frame<MatterNotePacket>
                    {
                        Original =
                        {
                            Id = Key,

                            Updated = Input.Timestamp ?? Maybe<DateTimeOffset>.Empty
                        },
                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    }.Create();
                }

                break;

            case CalendarTimelineEntryJson Input:

                // Calendar records nest their data under Entry, so the key comes from Entry.Id and
                // not from the wrapper.
                Key = $"{Input.Entry.Id}";

                // Yielded before any option check and without Create. The status comes from
                // GetStatus, given the start date, the all-day flag and the end date.
                yield return new Frame<PacketStatus>
                {
                    Original = Input.Entry.Start_Date.GetStatus(Input.Entry.All_Day, Input.Entry.End_Date)
                };

                if (Include_CalendarEntry.IsEnabled())
                {
                    yield return new Frame<CalendarEntryPacket>
                    {
                        Original =
                        {
                            Id = Key,
                            Subject = Input.Entry.Subject,
                            Description = Input.Entry.Description,
                            Start_Date = Input.Entry.Start_Date,
                            End_Date = Input.Entry.End_Date,
                            All_Day = Input.Entry.All_Day,
                            Alert = Input.Entry.Alert
                        },
                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    }.Create();
                }

                // Emits the event-style related packet, keyed by the matter id with its display
                // number as subject.
                if (Include_CalendarEntryRelatedMatter.IsEnabled())
                {
                    yield return new Frame<EventRelatedPacket>
                    {
                        Original =
                        {
                            PacketId = Key,
                            Related_PacketId = $"{Input.Entry.Matter.Id}",
                            Related_Subject = Input.Entry.Matter.DisplayNumber,
                            Related_Json = Serialize(Input.Entry.Matter)
                        }
                    }.Create();
                }

                // Each participant lands in at most one of the two loops below. Take three
                // participants: one with Is_Contact true and a Client, one with Is_Contact false
                // and a User, and one with Is_Contact null. They yield one contact packet, one
                // user packet, and nothing for the third.
                if (Include_CalendarEntryParticipatingContact.IsEnabled())
                {
                    foreach (var Item in Input.Entry.Participants)
                    {
                        // The property pattern also rejects null participants and a null
                        // Is_Contact, since only an exact true matches.
                        if (Item is not { Is_Contact: true })
                        {
                            continue;
                        }

                        // Both the client and the participant's own Id must be present. The
                        // attendee id written out, though, is Client.Id.
                        if (Item.Client is null || Item.Id is null)
                        {
                            continue;
                        }

                        yield return new Frame<EventAttendingContactPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Attendee_PacketId = $"{Item.Client.Id}",
                                Attendee_Subject = Item.Client.Name,
                                Attendee_Email = Item.Client.Email_Address,
                                Attendee_InBound_Address = Item.Client.Email_Address,
                                Response_Status = Item.Status,
                                Attendee_Json = Serialize(Item)
                            }
                        }.Create();
                    }
                }

                if (Include_CalendarEntryParticipatingUser.IsEnabled())
                {
                    foreach (var Item in Input.Entry.Participants)
                    {
                        // Only an exact false passes, so a participant with Is_Contact null falls
                        // through both loops.
                        if (Item is not { Is_Contact: false })
                        {
                            continue;
                        }

                        // Mirrors the contact loop: the User object and the participant Id must
                        // both be set, and the attendee id comes from User.Id.
                        if (Item.User is null || Item.Id is null)
                        {
                            continue;
                        }

                        yield return new Frame<EventAttendingUserPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Attendee_PacketId = $"{Item.User.Id}",
                                Attendee_Subject = Item.User.Name,
                                Attendee_Email = Item.User.Email_Address,
                                Attendee_InBound_Address = Item.User.Email_Address,
                                Response_Status = Item.Status,
                                Attendee_Json = Serialize(Item)
                            }
                        }.Create();
                    }
                }

                break;

            case TextMessageTimelineEntryJson Input:

                // Text messages and emails use the record's own Id as key. Their related matter
                // and thread are reached through Communication.
                Key = $"{Input.Id}";

                // Messages always report Had_Past, whatever their timestamp, and this is emitted
                // even when the communication options are off.
                yield return new Frame<PacketStatus>
                {
                    Original = PacketStatus.Had_Past
                };

                if (Include_Communication.IsEnabled())
                {
                    // Sent and Received both take the single Timestamp. The two direction flags
                    // are always opposite: Is_Outgoing true gives outbound only.
                    yield return new Frame<CommunicationPacket>
                    {
                        Original =
                        {
                            Id = Key,
                            Body = Input.Text,
                            Sent = Input.Timestamp ?? Maybe<DateTimeOffset>.Empty,
                            Received = Input.Timestamp ?? Maybe<DateTimeOffset>.Empty,
                            Direction_InBound = !Input.Is_Outgoing,
                            Direction_OutBound = Input.Is_Outgoing,
                            Is_Internal = false,
                            Thread_Id = Input.Communication is null ? Maybe<ulong>.Empty : Input.Communication.Id
                        },
                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    }.Create();
                }

                // A text message has at most one sending user, so that user is checked alone
                // before the recipient list is walked.
                if (Include_CommunicationParticipatingUser.IsEnabled())
                {
                    if (Input.Sender_User is not null)
                    {
                        yield return new Frame<CommunicationParticipatingPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Role = CommunicationParticipatingPacketRole.Sender,

                                Name = Input.Sender_User.Name,
                                Email = Input.Sender_User.Email_Address,

                                Id = Input.Sender_User.Id,
                                Kind = CommunicationParticipatingPacketKind.UserId
                            }
                        }.Create();
                    }

                    // Null entries in the recipient list are skipped, not emitted as empty
                    // participants.
                    foreach (var Item in Input.Recipient_Users)
                    {
                        if (Item is null)
                        {
                            continue;
                        }

                        yield return new Frame<CommunicationParticipatingPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Role = CommunicationParticipatingPacketRole.Recipient,

                                Name = Item.Name,
                                Email = Item.Email_Address,

                                Id = Item.Id,
                                Kind = CommunicationParticipatingPacketKind.UserId
                            }
                        }.Create();
                    }
                }

                // Same layout as the user block, but from the client fields and tagged ContactId,
                // so a later step can tell users from contacts by Kind.
                if (Include_CommunicationParticipatingContact.IsEnabled())
                {
                    if (Input.Sender_Client is not null)
                    {
                        yield return new Frame<CommunicationParticipatingPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Role = CommunicationParticipatingPacketRole.Sender,

                                Name = Input.Sender_Client.Name,
                                Email = Input.Sender_Client.Email_Address,

                                Id = Input.Sender_Client.Id,
                                Kind = CommunicationParticipatingPacketKind.ContactId
                            }
                        }.Create();
                    }

                    foreach (var Item in Input.Recipient_Contacts)
                    {
                        if (Item is null)
                        {
                            continue;
                        }

                        yield return new Frame<CommunicationParticipatingPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Role = CommunicationParticipatingPacketRole.Recipient,

                                Name = Item.Name,
                                Email = Item.Email_Address,

                                Id = Item.Id,
                                Kind = CommunicationParticipatingPacketKind.ContactId
                            }
                        }.Create();
                    }
                }

                // Phone numbers have no separate user or contact object, so each number becomes a
                // participant of its own.
                if (Include_CommunicationParticipatingPhoneNumber.IsEnabled())
                {
                    // Builds one sequence from four lists in a fixed order: team senders, team
                    // recipients, contact senders, contact recipients. For example, one sender
                    // team number and two recipient contact numbers give three packets in that
                    // order. The first is Sender/TeamId and the other two are Recipient/ContactId.
                    foreach (var (Name, Role, Address, Kind) in (
                        from N in Input.Sender_TeamPhoneNumbers select (N.Name, CommunicationParticipatingPacketRole.Sender, N.PhoneNumber, CommunicationParticipatingPacketKind.TeamId)
                        ).Concat(
                        from N in Input.Recipient_TeamPhoneNumbers select (N.Name, CommunicationParticipatingPacketRole.Recipient, N.PhoneNumber, CommunicationParticipatingPacketKind.TeamId)
                        ).Concat(
                        from N in Input.Sender_ContactPhoneNumbers select (N.Name, CommunicationParticipatingPacketRole.Sender, N.PhoneNumber, CommunicationParticipatingPacketKind.ContactId)
                        ).Concat(
                        from N in Input.Recipient_ContactPhoneNumbers select (N.Name, CommunicationParticipatingPacketRole.Recipient, N.PhoneNumber, CommunicationParticipatingPacketKind.ContactId)
                        ))
                    {
                        yield return new Frame<CommunicationParticipatingPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Role = Role,

                                Name = Name,
                                Email = Address,

                                Id = Address,
                                Kind = Kind
                            }
                        }.Create();
                    }
                }

                // A text message yields a matter link only when it has a Communication and that
                // Communication names a Matter. Otherwise the option has no effect for this entry.
                if (Include_CommunicationRelatedMatter.IsEnabled())
                {
                    if (Input.Communication is not null && Input.Communication.Matter is not null)
                    {
                        // Communications use RelatedPacket, while calendar and task entries use
                        // EventRelatedPacket.
                        yield return new Frame<RelatedPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Related_PacketId = $"{Input.Communication.Matter.Id}",
                                Related_Subject = Input.Communication.Matter.DisplayNumber,
                                Related_Json = Serialize(Input.Communication.Matter)
                            }
                        }.Create();
                    }
                }

                break;

            // Same output shape as the text message branch, but emails may list several sending
            // users and clients, and they have no phone-number lists.
            case EmailTimelineEntryJson Input:

                Key = $"{Input.Id}";

                // Like text messages, emails report Had_Past no matter which options are enabled.
                yield return new Frame<PacketStatus>
                {
                    Original = PacketStatus.Had_Past
                };

                if (Include_Communication.IsEnabled())
                {
                    yield return new Frame<CommunicationPacket>
                    {
                        Original =
                        {
                            Id = Key,
                            Body = Input.Text,
                            Sent = Input.Timestamp ?? Maybe<DateTimeOffset>.Empty,
                            Received = Input.Timestamp ?? Maybe<DateTimeOffset>.Empty,
                            Direction_InBound = !Input.Is_Outgoing,
                            Direction_OutBound = Input.Is_Outgoing,
                            Is_Internal = false,
                            Thread_Id = Input.Communication is null ? Maybe<ulong>.Empty : Input.Communication.Id
                        },
                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    }.Create();
                }

                if (Include_CommunicationParticipatingUser.IsEnabled())
                {
                    // Every sender is emitted with the Sender role and every recipient with the
                    // Recipient role. A null entry in either array is skipped.
                    if (Input.Sender_Users.Length is not 0)
                    {
                        foreach (var Item in Input.Sender_Users)
                        {
                            if (Item is null)
                            {
                                continue;
                            }

                            yield return new Frame<CommunicationParticipatingPacket>
                            {
                                Original =
                                {
                                    PacketId = Key,
                                    Role = CommunicationParticipatingPacketRole.Sender,

                                    Name = Item.Name,
                                    Email = Item.Email_Address,

                                    Id = Item.Id,
                                    Kind = CommunicationParticipatingPacketKind.UserId
                                }
                            }.Create();
                        }
                    }

                    if (Input.Recipient_Users.Length is not 0)
                    {
                        foreach (var Item in Input.Recipient_Users)
                        {
                            if (Item is null)
                            {
                                continue;
                            }

                            yield return new Frame<CommunicationParticipatingPacket>
                            {
                                Original =
                                {
                                    PacketId = Key,
                                    Role = CommunicationParticipatingPacketRole.Recipient,

                                    Name = Item.Name,
                                    Email = Item.Email_Address,

                                    Id = Item.Id,
                                    Kind = CommunicationParticipatingPacketKind.UserId
                                }
                            }.Create();
                        }
                    }
                }

                if (Include_CommunicationParticipatingContact.IsEnabled())
                {
                    // Client senders and recipients map to ContactId participants. That keeps them
                    // apart from the UserId entries above, even when names or emails coincide.
                    if (Input.Sender_Clients.Length is not 0)
                    {
                        foreach (var Item in Input.Sender_Clients)
                        {
                            if (Item is null)
                            {
                                continue;
                            }

                            yield return new Frame<CommunicationParticipatingPacket>
                            {
                                Original =
                                {
                                    PacketId = Key,
                                    Role = CommunicationParticipatingPacketRole.Sender,

                                    Name = Item.Name,
                                    Email = Item.Email_Address,

                                    Id = Item.Id,
                                    Kind = CommunicationParticipatingPacketKind.ContactId
                                }
                            }.Create();
                        }
                    }

                    if (Input.Recipient_Clients.Length is not 0)
                    {
                        foreach (var Item in Input.Recipient_Clients)
                        {
                            if (Item is null)
                            {
                                continue;
                            }

                            yield return new Frame<CommunicationParticipatingPacket>
                            {
                                Original =
                                {
                                    PacketId = Key,
                                    Role = CommunicationParticipatingPacketRole.Recipient,

                                    Name = Item.Name,
                                    Email = Item.Email_Address,

                                    Id = Item.Id,
                                    Kind = CommunicationParticipatingPacketKind.ContactId
                                }
                            }.Create();
                        }
                    }
                }

                // Emitted under the same rule as for text messages: both Communication and its
                // Matter must be present.
                if (Include_CommunicationRelatedMatter.IsEnabled())
                {
                    if (Input.Communication is not null && Input.Communication.Matter is not null)
                    {
                        yield return new Frame<RelatedPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Related_PacketId = $"{Input.Communication.Matter.Id}",
                                Related_Subject = Input.Communication.Matter.DisplayNumber,
                                Related_Json = Serialize(Input.Communication.Matter)
                            }
                        }.Create();
                    }
                }

                break;

            case TaskTimelineEntryJson Input:

                // The task branch is the only one whose status depends on several optional fields,
                // as shown further down.
                Key = $"{Input.Id}";

                // A task packet is emitted only when Matters is empty. A task tied to any matter
                // yields the matter link instead, and never a TaskEntryPacket.
                if (Input.Matters.IsEmpty())
                {
                    if (Include_TaskEntry.IsEnabled())
                    {
                        // The due date serves as both start and end, marked all-day. Alert is true
                        // when Status is null, and otherwise only when neither Status.Id nor
                        // Status.Name equals "completed", ignoring case (&& binds tighter than
                        // ||). So Id "open" with Name "Completed" gives false, while Id "open"
                        // with Name "Open" gives true.
                        yield return new Frame<TaskEntryPacket>
                        {
                            Original =
                            {
                                Id = Key,
                                Subject = Input.Name,
                                Description = Input.Description,
                                Start_Date = Input.Due_On,
                                End_Date = Input.Due_On,
                                All_Day = true,
                                Alert = Input.Status is null
                                    || !string.Equals(Input.Status.Id, "completed", StringComparison.OrdinalIgnoreCase)
                                    && !string.Equals(Input.Status.Name, "completed", StringComparison.OrdinalIgnoreCase)
                            },
                            Source =
                            {
                                Content = Serialize(Input),
                                View_Url = GetViewUrl(Input)
                            }
                        }.Create();
                    }
                }
                else
                {
                    if (Include_TaskEntryRelatedMatter.IsEnabled())
                    {
                        // Input.Matter wins when set; otherwise the first element of Matters is
                        // used. Example: Matter null and Matters[0] with Id 7 give
                        // Related_PacketId "7". If Matters[0] is itself null, the id and subject
                        // become empty strings.
                        yield return new Frame<EventRelatedPacket>
                        {
                            Original =
                            {
                                PacketId = Key,
                                Related_PacketId = Input.Matter is null ? Input.Matters[0] is null ? "" : $"{Input.Matters[0]!.Id}" : $"{Input.Matter.Id}",
                                Related_Subject = Input.Matter is null ? Input.Matters[0] is null ? "" : Input.Matters[0]!.DisplayNumber : Input.Matter.DisplayNumber,
                                Related_Json = Serialize(Input.Matter is null ? Input.Matters[0] : Input.Matter)
                            }
                        }.Create();
                    }
                }

                // Exactly one status frame is yielded for a task, chosen in priority order. A set
                // Is_Unread decides first (true gives Added, false gives Had_Past). Next comes
                // DueDateInfo.Overdue, then GetStatus on Due_On as an all-day date.
                if (Input.Is_Unread is not null)
                {
                    yield return new Frame<PacketStatus>
                    {
                        Original = Input.Is_Unread == true ? PacketStatus.Added : PacketStatus.Had_Past
                    };
                }
                else if (Input.DueDateInfo is not null)
                {
                    // Reached only when Is_Unread is null. An overdue task counts as Added, any
                    // other as Had_Past.
                    yield return new Frame<PacketStatus>
                    {
                        Original = Input.DueDateInfo.Overdue ? PacketStatus.Added : PacketStatus.Had_Past
                    };
                }
                else
                {
                    // The last fallback, used when the task has neither an unread flag nor
                    // due-date info.
                    yield return new Frame<PacketStatus>
                    {
                        Original = Input.Due_On.GetStatus(true)
                    };
                }

                // A user assignee takes precedence over a team. If User is set but neither of its
                // variants is, nothing is emitted, because the team branch sits behind the else.
                if (Include_TaskEntryAssignedToUser.IsEnabled())
                {
                    if (Input.Assignee?.User is not null)
                    {
                        // AsAssigned is preferred over AsFinderUser. Either way, Assigned_Json
                        // holds the whole User wrapper, not only the variant that was picked.
                        if (Input.Assignee.User.AsAssigned is not null)
                        {
                            yield return new Frame<EventAssignedToPacket>
                            {
                                Original =
                                {
                                    PacketId = Key,
                                    Assigned_PacketId = $"{Input.Assignee.User.AsAssigned.Id}",
                                    Assigned_Subject = Input.Assignee.User.AsAssigned.Name,
                                    Assigned_Email = Input.Assignee.User.AsAssigned.Email_Address,
                                    Assigned_Json = Serialize(Input.Assignee.User)
                                }
                            }.Create();
                        }
                        else if (Input.Assignee.User.AsFinderUser is not null)
                        {
                            yield return new Frame<EventAssignedToPacket>
                            {
                                Original =
                                {
                                    PacketId = Key,
                                    Assigned_PacketId = $"{Input.Assignee.User.AsFinderUser.Id}",
                                    Assigned_Subject = Input.Assignee.User.AsFinderUser.Name,
                                    Assigned_Email = Input.Assignee.User.AsFinderUser.Email_Address,
                                    Assigned_Json = Serialize(Input.Assignee.User)
                                }
                            }.Create();
                        }
                    }
                    else if (Input.Assignee?.Team is not null)
                    {
                        // The team packet has no email field. It is built without a Frame, and its
                        // loaded and non-empty flags are checked before it is yielded.
                        var TaskEntryAssignedToTeam = new EventAssignedToPacket
                        {
                            PacketId = Key,
                            Assigned_PacketId = $"{Input.Assignee.Team.Id}",
                            Assigned_Subject = Input.Assignee.Team.Name,
                            Assigned_Json = Serialize(Input.Assignee.Team)
                        }.Create();

                        // The packet is yielded only when IFlagDatum reports it both loaded and
                        // not empty; otherwise the team assignment is dropped.
                        if (((IFlagDatum)TaskEntryAssignedToTeam).IsLoaded && ((IFlagDatum)TaskEntryAssignedToTeam).IsNotEmpty)
                        {
                            yield return TaskEntryAssignedToTeam;
                        }
                    }
                }

                break;

            // Any other timeline record type produces no frames at all, not even a status frame.
            default:

                yield break;
        }
    }

    /// <summary>
    /// Returns the query itself as the async sequence; the token is not handed on here.
    /// </summary>
    protected override IAsyncEnumerable<TimelineEntryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
