/*
 * Turns each legacy calendar entry into up to four packets, one for each enabled include switch:
 * the entry itself, its category link, its participating-user link and its related-matter link.
 * All four reuse one string form of the entry id, so each link packet points back at the entry
 * packet. The blocks run in a fixed order but do not depend on each other, so turning off one
 * switch skips only that packet.
 */
#nullable enable

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

    public required Include_CalendarEntryCategoryParticipatingCalendarEntry
        Include_CalendarEntryCategoryParticipatingCalendarEntry
    {
        protected get;
        init;
    }

    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input,
        QueryExtractorInputContext InputContext)
    {
        // The numeric id is formatted to text once, so the entry packet and every link packet
        // below share exactly the same id string.
        var id = $"{Input.Id}";
        if (Include_CalendarEntry.IsEnabled())
        {
            var frame = new Frame<CalendarEntryPacket>();
            frame.Original.Id = id;
            frame.Original.Kind = Input.IsAllDay ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal;
            frame.Original.Subject = Input.Subject;
            frame.Original.Description = TextMember.FromText(Input.Description);
            frame.Original.Date.From = Input.Date_From;
            frame.Original.Date.Till = Input.Date_Till;
            yield return frame.Create();
        }

        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
        {
            var frame = new Frame<CalendarEntryCategoryParticipatingEntityPacket>();
            frame.Original.Id = id;
            frame.Original.CalendarEntryCategory.Id = Input.CalendarEntryCategoryId;
            // The category link uses the entry itself as its participant, typed by the calendar
            // entry table. Its participant id and its own id are therefore both the entry id.
            frame.Original.Participant.Type = MigrationDbContextTables.CalendarEntryPacket;
            frame.Original.Participant.Id = id;
            yield return frame.CreateIfValid();
        }

        if (Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            var frame = new Frame<CalendarEntryParticipatingEntityPacket>();
            // The link id is aggregated from the user table, the user id and the entry id, so each
            // entry of a user keeps its own link.
            frame.Original.Id = Frame.AggregateId(MigrationDbContextTables.UserPacket, Input.UserId, id);
            frame.Original.CalendarEntry.Id = id;
            frame.Original.Participant.Type = MigrationDbContextTables.UserPacket;
            frame.Original.Participant.Id = Input.UserId;
            yield return frame.CreateIfValid();
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The related target is built from the matter id together with the matter table, so
            // RelatedTo names both the target type and its id.
            var relation = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket);
            var frame = new Frame<CalendarEntryRelatedEntityPacket>();
            // As with the user link, the link id combines the matter table, the matter id and the
            // entry id, so each entry and matter pair gets its own link.
            frame.Original.Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, Input.MatterId, id);
            frame.Original.CalendarEntry.Id = id;
            frame.Original.RelatedTo = relation;
            yield return frame.CreateIfValid();
        }
    }
}
