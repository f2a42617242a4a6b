/*
 * Turns one legacy event record into a stream of migration packets, shaped as a task or as a
 * calendar entry depending on the record's type. The required init-only properties give two kinds
 * of input: flags, each checked through FlagOptions.IsEnabled with a default of false, and lookup
 * caches for related matters, participants, users and time zones. ConvertItemAsync first builds
 * the start and end times from the record's time-zone offset. It then corrects them for multi-day
 * spans and for daylight saving in the target zone, and splits participants into user ids and
 * contact ids. Each enabled flag then yields its own packets; a record whose type is neither task
 * nor calendar yields nothing.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class EventEntryAgent : Agent<EventEntry, Include_Any>
{
    /// <summary>
    /// Calendar-side flags; each one gates a single kind of packet in the calendar branch below.
    /// </summary>
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    
    /// <summary>
    /// Task-side flags; each one gates a single kind of packet in the task branch below.
    /// </summary>
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    
    /// <summary>
    /// Both caches are keyed by event id; a participant row's ContactId may hold either a user id
    /// or a contact id, and Users decides which.
    /// </summary>
    public required EventEntryRelatedMatterCache_ByEventEntryId RelatedMatters { protected get; init; }
    public required EventEntryParticipatingContactCache_ByEventEntryId ParticipatingPeople { protected get; init; }

    /// <summary>
    /// Users is read only to sort participant ids into users and contacts; TimeZones is looked up
    /// by the record's TimeZoneEntryId.
    /// </summary>
    public required UserCache Users { protected get; init; }
    public required TimeZoneEntryCache TimeZones { protected get; init; }
    public required TimeZoneEntryNameCache_ByTimeZoneId TimeZoneNames { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventEntry Input, QueryExtractorInputContext InputContext)
    {
        // The event id as text serves as the id of the category, task and calendar packets, and as
        // the reference inside every relation packet.
        string LegacyId = $"{Input.Id}";

        // Gives null for an unknown zone id; the offset below then falls back to zero.
        TimeZoneEntry? RelatedTimeZone = TimeZones.ById.TryGetValue(Input.TimeZoneEntryId);
        if (System.Diagnostics.Build.IsDebug)
        {
            if (RelatedTimeZone?.Id is long RelatedTimeZoneId)
            {
#pragma warning disable CS0168 // Variable is declared but never used
                TimeZoneEntryLexicon RelatedTimeZoneName = TimeZoneNames.ByIds[RelatedTimeZoneId].FirstOrDefault();
#pragma warning restore CS0168 // Variable is declared but never used
            }
        }
        // Start and end both get this one offset.
        TimeSpan RelatedTimeZoneOffset = RelatedTimeZone?.Offset ?? TimeSpans.Zero;
        DateTimeOffset RelatedTimeZone_FromValue = Input.Date_From_Local.WithOffset(RelatedTimeZoneOffset);
        DateTimeOffset? RelatedTimeZone_TillValue = Input.Date_Till_Local.WithOffset(RelatedTimeZoneOffset);
        // A nonzero DayModifier replaces the stored end. The new end is the start plus that many
        // days, minus one minute: a start of 09:00 with DayModifier 1 ends at 08:59 the next day.
        if (Input.DayModifier != 0)
        {
            RelatedTimeZone_TillValue = RelatedTimeZone_FromValue.AddDays(Input.DayModifier).AddMinutes(-1);
        }
        
        // The shift applies only when a target zone is set, observes daylight saving, and the
        // start falls in it. The test uses the start alone, so an end lying outside daylight
        // saving still moves back one hour. A null end stays null.
        if (TargetTimeZone.Value?.SupportsDaylightSavingTime == true &&
            TargetTimeZone.Value.IsDaylightSavingTime(RelatedTimeZone_FromValue))
        {
            RelatedTimeZone_FromValue = RelatedTimeZone_FromValue.AddHours(-1);
            RelatedTimeZone_TillValue = RelatedTimeZone_TillValue?.AddHours(-1);
        }
        // Each participant row is paired with whether its ContactId is a key in Users.ById. It
        // then becomes (UserId, null) or (null, ContactId), both as text.
        List<(string? UserId, string? ContactId)> ParticipatingPeopleB = ParticipatingPeople.ByIds[Input.Id].Select(x => (x, IsUser: Users.ById.ContainsKey(x.ContactId)))
            .Select(v => (UserId: v.IsUser ? $"{v.x.ContactId}" : null, ContactId: !v.IsUser ? $"{v.x.ContactId}" : null))
            .ToList();
        // Dropping the blank side of each pair leaves pure user and contact id sets. The HashSet
        // collapses a person listed twice into a single packet later.
        var ParticipatingUserIds = ParticipatingPeopleB.Select(x => x.UserId).WhereIsNotBlank().ToHashSet();
        var ParticipatingContactIds = ParticipatingPeopleB.Select(x => x.ContactId).WhereIsNotBlank().ToHashSet();
        // Used as the participant type in the category packets; other event types map to null but
        // never reach packet-building code.
        string EntityType = Input.Type switch
        {
            EventEntryType.CalendarEntry => MigrationDbContextTables.CalendarEntryPacket,
            EventEntryType.TaskEntry => MigrationDbContextTables.TaskEntryPacket,
            _ => null!
        };
        
        if (Input.Type == EventEntryType.TaskEntry)
        {
            // The category link reuses the event id both as its own id and as the participant id.
            if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry, false))
                yield return new Frame<TaskEntryCategoryParticipatingEntityPacket>()
                {
                    Original = { Id = LegacyId, TaskEntryCategory = { Id = $"{Input.EventCategoryId}" }, Participant = { Type = EntityType, Id = LegacyId } }
                }.CreateIfValid();
            // Completed.At takes the end time and Due.At the start time, so the offset and
            // daylight-saving shifts above feed both. Priority Top, High and Soon map to High; Low
            // and Someday map to Low; any other value becomes Normal. Created and Updated are
            // converted from UTC into the target zone and do not use the record's own zone.
            if (FlagOptions.IsEnabled(Include_TaskEntry, false))
                yield return new Frame<TaskEntryPacket>()
                {
                    Original = 
                    {
                        Id = LegacyId,
                        Stage = Input.Progress_IsComplete
                            ? TaskEntryPacketStage.Completed
                            : TaskEntryPacketStage.InProgress,
                        Subject = Input.Subject,
                        Description = TextMember.FromText(Input.Description),
                        Completed = { At = RelatedTimeZone_TillValue },
                        Due = { At = RelatedTimeZone_FromValue },
                        Priority = Input.Priority switch
                        {
                            EventEntryPriority.Top => TaskEntryPacketPriority.High,
                            EventEntryPriority.High => TaskEntryPacketPriority.High,
                            EventEntryPriority.Soon => TaskEntryPacketPriority.High,
                            EventEntryPriority.Low => TaskEntryPacketPriority.Low,
                            EventEntryPriority.Someday => TaskEntryPacketPriority.Low,
                            _ => TaskEntryPacketPriority.Normal
                        },
                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser($"{Input.AuthorId}") },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
                    }
                }.Create();
            // One packet per related-matter row, keyed by that row's own Id rather than the event
            // id.
            if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter, false))
                foreach (var Entity in RelatedMatters.ByIds[Input.Id])
                    yield return new Frame<TaskEntryRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = $"{Entity.Id}",
                            TaskEntry = { Id = LegacyId },
                            RelatedTo = PolymorphicIds.From($"{Entity.MatterId}", MigrationDbContextTables.MatterPacket)
                        }
                    }.CreateIfValid();

            // Each tuple pairs a flag with its id set and target table, so users and contacts
            // share one loop.
            foreach ((bool Enabled, HashSet<string> EntityIds, string EntityType) E in new[]
                     {
                       (Enabled: FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser, false), EntityIds: ParticipatingUserIds, EntityType: MigrationDbContextTables.UserPacket),
                       (Enabled: FlagOptions.IsEnabled(Include_TaskEntryAssignedToContact, false), EntityIds: ParticipatingContactIds, EntityType: MigrationDbContextTables.ContactPacket)
                   })
            {
                // A disabled flag skips only its own table; the other entry is still processed.
                if (!E.Enabled) continue;
                // The packet id is built from the event id, the table and the person id. The same
                // id string under the user table and under the contact table therefore yields two
                // different packet ids.
                foreach (string EntityId in E.EntityIds)
                    yield return new Frame<TaskEntryAssignedToEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(LegacyId, E.EntityType, EntityId),
                            TaskEntry = { Id = LegacyId },
                            AssignedTo = PolymorphicIds.From(EntityId, E.EntityType)
                        }
                    }.CreateIfValid();
            }
        }
        
        else if (Input.Type == EventEntryType.CalendarEntry)
        {
            // Mirrors the task branch. Here the start and end go straight into Date.From and
            // Date.Till, and there is no stage or priority.
            if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry, false))
                yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = LegacyId,
                        CalendarEntryCategory = { Id = $"{Input.EventCategoryId}" },
                        Participant = { Type = EntityType, Id = LegacyId }
                    }
                }.CreateIfValid();
            // Unlike the task packet, this one also carries Location.
            if (FlagOptions.IsEnabled(Include_CalendarEntry, false))
                yield return new Frame<CalendarEntryPacket>()
                {
                    Original =
                    {
                        Id = LegacyId,
                        Subject = Input.Subject,
                        Description = TextMember.FromText(Input.Description),
                        Location = Input.Location,
                        Date = { From = RelatedTimeZone_FromValue, Till = RelatedTimeZone_TillValue },
                        Created = { At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser($"{Input.AuthorId}") },
                        Updated = { At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value) }
                    }
                }.Create();
            // As in the task branch, one packet per related-matter row, keyed by the row's own Id.
            if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter, false))
                foreach (var Entity in RelatedMatters.ByIds[Input.Id])
                    yield return new Frame<CalendarEntryRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = $"{Entity.Id}",
                            CalendarEntry = { Id = LegacyId },
                            RelatedTo = PolymorphicIds.From($"{Entity.MatterId}", MigrationDbContextTables.MatterPacket)
                        }
                    }.CreateIfValid();

            // Same flag-and-id-set pairing as the task branch, using the calendar participant
            // flags.
            foreach ((bool Enabled, HashSet<string> EntityIds, string EntityType) E in new[]
                     {
                       (Enabled: FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser, false), EntityIds: ParticipatingUserIds, EntityType: MigrationDbContextTables.UserPacket),
                       (Enabled: FlagOptions.IsEnabled(Include_CalendarEntryParticipatingContact, false), EntityIds: ParticipatingContactIds, EntityType: MigrationDbContextTables.ContactPacket)
                   })
            {
                // A disabled flag skips only its own table.
                if (!E.Enabled) continue;
                // Unlike the task assignment packet, the participant is written as a type and id
                // pair, using the same aggregated packet id.
                foreach (string EntityId in E.EntityIds)
                    yield return new Frame<CalendarEntryParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(LegacyId, E.EntityType, EntityId),
                            CalendarEntry = { Id = LegacyId },
                            Participant = { Type = E.EntityType, Id = EntityId }
                        }
                    }.CreateIfValid();
            }
        }
    }
}
