/*
 * Turns one legacy diary record into migration packets for a calendar entry, task or
 * communication, plus link packets to its matter, contacts and users. ConvertItemAsync reads the
 * diary's participating users and contacts from caches keyed by diary id and converts its
 * timestamps into the target time zone. It then picks at most one branch, based on the diary type
 * and whether a start time is set. Within a branch, each Include_ flag gates one packet kind on
 * its own. Every link packet refers back to the main packet through the same aggregate id, so
 * links keep that id even when the main packet is switched off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.PcLaw2021.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

class DiaryAgent : Agent<Diary, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    /// <summary>
    /// Each of these flags is used as a condition in ConvertItemAsync and switches one packet kind
    /// on or off independently of the others.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    
    /// <summary>
    /// Participant rows keyed by diary id; ConvertItemAsync indexes them with the diary's Id and
    /// reads UserId or ContactId from each row.
    /// </summary>
    public required DiaryParticipatingContactCache_ByDiaryId DiaryContacts { protected get; init; }
    public required DiaryParticipatingUserCache_ByDiaryId DiaryUsers { protected get; init; }
    public required DiaryCategoryCache Categories { protected get; init; }
    
    /// <summary>
    /// Yields packets lazily as an async stream. Within a branch the order is main entry first,
    /// then matter, contact and user links, and for calendar entries the category link last.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Diary Input, QueryExtractorInputContext InputContext)
    {
        // Any status other than Active maps to Deleted, and every packet of this diary carries
        // this same status.
        var Status = Input.Status == RecordStatus.Active ? PacketStatus.Active : PacketStatus.Deleted;
        // Id of the main packet; link packet ids below combine it with the linked id, so one diary
        // can yield several distinct link rows.
        var agId = Frame.AggregateId("Diarys", $"{Input.Id}");
        
        var type = $"{Input.Type}";
        var category = Categories.ById.GetValueOrDefault(Input.DiaryCategoryId);
        var subject = Input.Subject;
        var description = Input.Description;
        // Null user ids are dropped and duplicates removed before converting to strings, so a user
        // listed twice on a diary gets one link packet; contacts on the next line are handled the
        // same way.
        var userIds = DiaryUsers.ByIds[Input.Id].Select(x => x.UserId).WhereIsNotNull().Distinct().Select(x => $"{x}").ToList();
        var contactIds = DiaryContacts.ByIds[Input.Id].Select(x => x.ContactId).WhereIsNotNull().Distinct().Select(x => $"{x}").ToList();
        // Wraps the single optional matter id into a list of zero or one element, so each matter
        // link loop below runs once or not at all.
        var matterIds = new long?[]{Input.MatterId}.WhereIsNotNull().Select(x => $"{x}").ToList();
        
        var enteredAt = Input.Entered_At.WithTimeZone(await TargetTimeZone);
        var dueAt = Input.Due_At.WithTimeZone(await TargetTimeZone);
        // Start is the converted due value plus the Start_At offset, and end adds Duration. For
        // example, a due value at midnight with Start_At 09:30 and Duration 1:00 gives start 09:30
        // and end 10:30 that day. A null converted due value makes both null through the ?. chain.
        var start = Input.Due_At.WithTimeZone(await TargetTimeZone)?.Add(Input.Start_At);
        var end = start?.Add(Input.Duration);
        var completedAt = Input.Completed_At.WithTimeZone(await TargetTimeZone);
        var relatedPacketIds = new List<string>();
        var relatedPacketType = Constants.EMPTY;

        if (matterIds.Any())
        {
            relatedPacketType = MigrationDbContextTables.MatterPacket;
            relatedPacketIds = matterIds.ToList();
        }
        else if (contactIds.Any())
        {
            relatedPacketType = MigrationDbContextTables.ContactPacket;
            relatedPacketIds = contactIds.ToList();
        }

        var kindRequiresNote = Input.Type == DiaryType.Note;
        // Because && binds tighter than ||, this reads as (Event with zero Start_At) or
        // PhoneMessage, so an event without a start time becomes a task rather than a calendar
        // entry.
        var kindRequiresTask = Input.Type == DiaryType.Event && Input.Start_At == TimeSpans.Zero || Input.Type == DiaryType.PhoneMessage;
        var kindRequiresEvent = Input.Type == DiaryType.Event && Input.Start_At != TimeSpans.Zero;
        // PhoneMessage also sets this flag, but the task branch is tested first in the else-if
        // chain below, so only PhoneCall reaches the communication branch.
        var kindRequiresCommunication = Input.Type == DiaryType.PhoneCall || Input.Type == DiaryType.PhoneMessage;

        // Notes end the stream with no packets; a type that sets none of the four flags also
        // yields nothing, because no branch runs.
        if (kindRequiresNote)
        {
            yield break;
        }
        else if (kindRequiresEvent)
        {
            // The is var pattern always matches, so it only introduces frame0 in scope; the entry
            // is produced whenever the flag is on.
            if (Include_CalendarEntry && Frame<CalendarEntryPacket>.DefaultValue() is var frame0)
            {
                frame0.Original.Status = Status;
                frame0.Original.Id = agId;
                frame0.Original.Subject = Input.Subject;
                frame0.Original.Description = TextMember.FromText(Input.Description);
                // The range uses the derived start and end rather than dueAt, so a diary without a
                // due value gets an entry with an empty date range.
                frame0.Original.Date.From = start;
                frame0.Original.Date.Till = end;
                frame0.Original.Created.At = enteredAt;
                // Keeps the whole serialized diary next to the mapped fields; the task and
                // communication packets below do the same.
                frame0.Source.Content = SerializeToString(Input);

                yield return frame0.Create();
            }
            if (Include_CalendarEntryRelatedMatter)
            {
                foreach (var relatedMatterId in matterIds)
                {
                    var frame = new Frame<CalendarEntryRelatedEntityPacket>();

                    frame.Original.Status = Status;
                    // The link id combines the entry id and the matter id; since matterIds holds
                    // at most one value, at most one such packet is produced.
                    frame.Original.Id = Frame.AggregateId(agId, relatedMatterId);
                    frame.Original.CalendarEntry.Id = agId;
                    frame.Original.RelatedTo = PolymorphicIds.From(relatedMatterId, MigrationDbContextTables.MatterPacket);

                    yield return frame.Create();
                }
            }
            if (Include_CalendarEntryParticipatingContact)
            {
                foreach (var contactId in contactIds)
                {
                    var frame = new Frame<CalendarEntryParticipatingEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, contactId);
                    frame.Original.CalendarEntry.Id = agId;
                    frame.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                    frame.Original.Participant.Id = contactId;

                    yield return frame.Create();
                }
            }
            if (Include_CalendarEntryParticipatingUser)
            {
                foreach (var userId in userIds)
                {
                    var frame = new Frame<CalendarEntryParticipatingEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, userId);
                    frame.Original.CalendarEntry.Id = agId;
                    frame.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                    frame.Original.Participant.Id = userId;

                    yield return frame.Create();
                }
            }
            if (Include_CalendarEntryCategoryParticipatingCalendarEntry)
            {
                var frame = new Frame<CalendarEntryCategoryParticipatingEntityPacket>();

                frame.Original.Status = Status;
                // This link reuses the entry's own id both as its id and as the participant id,
                // giving one category link per calendar entry.
                frame.Original.Id = agId;
                frame.Original.CalendarEntryCategory.Id = $"{Input.DiaryCategoryId}";
                frame.Original.Participant.Type = MigrationDbContextTables.CalendarEntryPacket;
                frame.Original.Participant.Id = agId;

                // Unlike the other packets, this one is yielded only when CreateIfValid returns a
                // non-null result, so an invalid category link is left out of the stream rather
                // than emitted.
                if (frame.CreateIfValid() is { } result) yield return result;
            }
        }
        else if (kindRequiresTask)
        {
            if (Include_TaskEntry && Frame<TaskEntryPacket>.DefaultValue() is var frame1)
            {
                frame1.Original.Status = Status;
                frame1.Original.Id = agId;
                // Stage follows the Completed flag alone, while Completed.At is copied separately
                // from Completed_At, so the two are not checked against each other.
                frame1.Original.Stage = Input.Completed ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Todo;
                frame1.Original.Subject = Input.Subject;
                frame1.Original.Description = TextMember.FromText(Input.Description);
                frame1.Original.Completed.At = completedAt;
                // Tasks keep the due time itself instead of a derived start and end range.
                frame1.Original.Due.At = dueAt;
                frame1.Original.Created.At = enteredAt;
                frame1.Source.Content = SerializeToString(Input);

                yield return frame1.Create();
            }
            if (Include_TaskEntryRelatedMatter)
            {
                foreach (var relatedMatterId in matterIds)
                {
                    var frame = new Frame<TaskEntryRelatedEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, relatedMatterId);
                    frame.Original.TaskEntry.Id = agId;
                    frame.Original.RelatedTo = PolymorphicIds.From(relatedMatterId, MigrationDbContextTables.MatterPacket);

                    yield return frame.Create();
                }
            }
            if (Include_TaskEntryRelatedContact)
            {
                foreach (var relatedContactId in contactIds)
                {
                    var frame = new Frame<TaskEntryRelatedEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, relatedContactId);
                    frame.Original.TaskEntry.Id = agId;
                    // Contacts go through FromContact, while matters above use From with the
                    // matter table name.
                    frame.Original.RelatedTo = PolymorphicIds.FromContact(relatedContactId);

                    yield return frame.Create();
                }
            }
            if (Include_TaskEntryAssignedToUser)
            {
                foreach (var assignedUserId in userIds)
                {
                    var frame = new Frame<TaskEntryAssignedToEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, assignedUserId);
                    frame.Original.TaskEntry.Id = agId;
                    frame.Original.AssignedTo = PolymorphicIds.FromUser(assignedUserId);

                    yield return frame.Create();
                }
            }
        }
        else if (kindRequiresCommunication)
        {
            // For outbound items, role0 makes the users senders and role1 makes the contacts
            // receivers; inbound items swap both roles. Users get role0 and contacts get role1
            // below.
            var participatingRole0 = Input.IsOutbound ? CommunicationParticipatingPacketRole.Sender : CommunicationParticipatingPacketRole.Receiver;
            var participatingRole1 = !Input.IsOutbound ? CommunicationParticipatingPacketRole.Sender : CommunicationParticipatingPacketRole.Receiver;

            if (Include_Communication && Frame<CommunicationPacket>.DefaultValue() is var frame2)
            {
                var inputBody = description;
                
                frame2.Original.Status = Status;
                frame2.Original.Id = agId;
                frame2.Original.Kind = CommunicationPacketKind.Email;
                frame2.Original.Subject = subject;
                // The body is the raw diary description as plain text, not wrapped through
                // TextMember as the calendar and task descriptions are.
                frame2.Original.Body.Text = inputBody;
                // Only the start of the call is set; the derived end is not copied onto
                // communication packets.
                frame2.Original.Date.From = start;
                frame2.Original.Created.At = enteredAt;
                frame2.Source.Content = SerializeToString(Input);

                yield return frame2.Create();
            }

            if (Include_CommunicationRelatedMatter)
            {
                foreach (var relatedMatterId in matterIds)
                {
                    var frame = new Frame<CommunicationRelatedEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, relatedMatterId);
                    frame.Original.Communication.Id = agId;
                    frame.Original.RelatedTo = PolymorphicIds.From(relatedMatterId, MigrationDbContextTables.MatterPacket);

                    yield return frame.Create();
                }
            }
            if (Include_CommunicationParticipatingContact)
            {
                foreach (var contactId in contactIds)
                {
                    var frame = new Frame<CommunicationParticipatingEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, contactId);
                    // Contacts take role1, the opposite of the role given to users, according to
                    // the direction chosen above.
                    frame.Original.Role = participatingRole1;
                    frame.Original.Communication.Id = agId;
                    frame.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                    frame.Original.Participant.Id = contactId;

                    yield return frame.Create();
                }
            }
            if (Include_CommunicationParticipatingUser)
            {
                foreach (var userId in userIds)
                {
                    var frame = new Frame<CommunicationParticipatingEntityPacket>();

                    frame.Original.Status = Status;
                    frame.Original.Id = Frame.AggregateId(agId, userId);
                    frame.Original.Role = participatingRole0;
                    frame.Original.Communication.Id = agId;
                    frame.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                    frame.Original.Participant.Id = userId;

                    yield return frame.Create();
                }
            }
        }
    }
}
