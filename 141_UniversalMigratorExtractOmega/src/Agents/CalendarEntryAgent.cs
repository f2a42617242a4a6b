/*
 * Converts one legacy calendar entry into up to six kinds of migration packets, each emitted only
 * when its include switch is enabled: the entry itself, one participant link per notified
 * attorney, a link to its matter, a reminder, the reminder's link back to the entry, and the
 * entry's category membership. Every packet reuses the id derived from the legacy entry id, so the
 * reminder, the links and the category row can point at each other by that single value. All
 * timestamps are shifted into the target time zone, and the matter reference is resolved through
 * the injected matter cache.
 */
namespace UniversalMigrator.Extract.Omega.Agents;

using Storage;
using Storage.Site;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;

internal class CalendarEntryAgent
    : Agent<CalendarEntry, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry
        { protected get; init; }

    public required Include_CalendarEntryParticipatingUser
        Include_CalendarEntryParticipatingUser
        { protected get; init; }

    public required Include_CalendarEntryRelatedMatter
        Include_CalendarEntryRelatedMatter
        { protected get; init; }

    public required Include_CalendarEntryCategoryParticipatingCalendarEntry
        Include_CalendarEntryCategoryParticipatingCalendarEntry
        { protected get; init; }

    public required Include_Reminder Include_Reminder
        { protected get; init; }

    public required Include_ReminderRelatedCalendarEntry
        Include_ReminderRelatedCalendarEntry
        { protected get; init; }

    /// <summary>
    /// Lookup that turns the legacy MatterId into the migrated matter id for the related-matter
    /// packet.
    /// </summary>
    public required UserCache_ByFixedMatterId Matters { protected get; init; }


    protected override async IAsyncEnumerable<object?>
        ConvertItemAsync(
            CalendarEntry Input,
            QueryExtractorInputContext InputContext
        )
    {
        // Computed once and reused as the id of the entry, related-matter, reminder, reminder-link
        // and category packets, and as the key inside the attorney link ids.
        var id = GetCalendarEntryId(Input.Id);

        if (Include_CalendarEntry.IsEnabled())
        {
            // Only Date.From is set, so the packet carries a start but no end; Kind switches to
            // AllDay when the legacy flag is set and is Normal otherwise.
            var p1 = new Storage.Frame<CalendarEntryPacket>
                     {
                         Original =
                         {
                             Id = id,

                             Kind = Input.IsAllDay
                                 ? CalendarEntryPacketKind.AllDay
                                 : CalendarEntryPacketKind.Normal,

                             Description =
                             {
                                 Text = Input.Description,
                             },

                             Date =
                             {
                                 From = Input
                                    .Date
                                    .WithTimeZone(TargetTimeZone.Value),
                             },

                             Created =
                             {
                                 At = Input
                                    .Created_At
                                    .WithTimeZone(TargetTimeZone.Value),

                                 By = PolymorphicIds
                                    .FromUser(GetAttorneyId(Input.Created_By)),
                             },

                             Updated =
                             {
                                 At = Input
                                    .Updated_At
                                    .WithTimeZone(TargetTimeZone.Value),

                                 By = PolymorphicIds
                                    .FromUser(GetAttorneyId(Input.Updated_By)),
                             },
                         },
                     };

            var f1 = p1.Create();

            yield return f1;
        }
        
        if (Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            // Emits one packet per notified attorney; an empty list emits none from this block.
            foreach (var attorney in Input.Notified_Attorneys)
            {
                var p2 = new Storage.Frame<CalendarEntryParticipatingEntityPacket>
                         {
                             Original =
                             {
                                 Id = Storage.Frame.AggregateId(id, attorney),

                                 CalendarEntry =
                                 {
                                     Id = id,
                                 },

                                 Participant =
                                 {
                                     Type = MigrationDbContextTables.UserPacket,
                                     Id = GetAttorneyId(attorney),
                                 },
                             },
                         };

                var f2 = p2.CreateIfValid();

                yield return f2;
            }
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The legacy MatterId is translated through the Matters cache rather than used
            // directly, so the reference matches the ids the matter packets were given.
            var matterId = GetMatterId_ByFixedMatterId(
                Input.MatterId,
                Matters
            );

            var p3 = new Storage.Frame<CalendarEntryRelatedEntityPacket>
                     {
                         Original =
                         {
                             Id = id,

                             CalendarEntry =
                             {
                                 Id = id,
                             },

                             RelatedTo = matterId.From(MigrationDbContextTables
                                                         .MatterPacket),
                         },
                     };

            var f3 = p3.CreateIfValid();

            yield return f3;
        }

        if (Include_Reminder.IsEnabled())
        {
            // A completion date means the reminder is emitted as Cancelled; for example an entry
            // with Date_Completed set and a reminder date still produces a reminder packet, only
            // with Cancelled status.
            var status = (Input.Date_Completed.HasValue)
                ? PacketStatus.Cancelled
                : PacketStatus.Normal;

            // The reminder takes the calendar entry's id, which is what lets the reminder link
            // below use the same value on both sides.
            var p4 = new Storage.Frame<ReminderPacket>
                     {
                         Original =
                         {
                             Status = status,
                             Id = id,

                             Remind_At = Input
                                        .Date_Reminder
                                        .WithTimeZone(TargetTimeZone.Value),
                         },
                     };

            var f4 = p4.CreateIfValid();

            yield return f4;
        }

        if (Include_ReminderRelatedCalendarEntry.IsEnabled())
        {
            // Ties the reminder to its calendar entry; both sides carry the same id, typed by the
            // table each one refers to.
            var p5 = new Storage.Frame<ReminderRelatedEntityPacket>
                     {
                         Original =
                         {
                             Id = id,

                             Reminder =
                             {
                                 Id = id,
                             },

                             RelatedTo = id.From(MigrationDbContextTables
                                                         .CalendarEntryPacket),
                         },
                     };

            var f5 = p5.CreateIfValid();

            yield return f5;
        }
        
        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled(
            ))
        {
            // Records the entry as a participant of its category, with the legacy CategoryId
            // mapped through the category id helper.
            var p6 = new Storage.Frame<CalendarEntryCategoryParticipatingEntityPacket>
                     {
                         Original =
                         {
                             Id = id,

                             CalendarEntryCategory =
                             {
                                 Id = GetCalendarEntryCategoryId(Input.CategoryId),
                             },

                             Participant =
                             {
                                 Type = MigrationDbContextTables.CalendarEntryPacket,
                                 Id = id,
                             },
                         },
                     };

            var f6 = p6.CreateIfValid();

            yield return f6;
        }

        // Packets come out in a fixed order: entry, attorney links, matter link, reminder,
        // reminder link, then category membership.
        yield break;
    }
}
