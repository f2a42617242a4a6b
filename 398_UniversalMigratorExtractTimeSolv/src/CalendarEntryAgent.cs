/*
 * Turns each calendar entry read from the cached query into up to three kinds of packet, each
 * gated by its own include flag: the entry itself, one participant link per attendee, and one link
 * to a related matter. ConvertItemAsync yields them lazily in that order for a single input, and
 * GetItemsAsync supplies the inputs by handing the cache query straight back as the async stream.
 * The entry id string is the key that ties the link packets back to the entry packet.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    public required CalendarEntryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryJson Input, QueryExtractorInputContext InputContext)
    {
        // The id is formatted into a string, so a numeric id of 42 becomes "42". The same string
        // keys the entry packet and both kinds of link packet.
        string CalendarEntryId = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_CalendarEntry))
        {
            Frame<CalendarEntryPacket> p = new();
            p.Original.Id = CalendarEntryId;
            p.Original.Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDayEvent);
            p.Original.Subject = Input.Title.Coalesce();
            p.Original.Description = TextMember.FromText(Input.Description);
            // Start and end times are both placed in the configured target time zone, so From and
            // Till stay comparable.
            p.Original.Date.From = Input.StartDateTime.WithTimeZone(TargetTimeZone.Value);
            p.Original.Date.Till = Input.EndDateTime.WithTimeZone(TargetTimeZone.Value);
            p.Source.Content = Serialize(Input);
            yield return p.WithMeta(Input).Create();
        }

        if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
        {
            // EmptyIfNull lets an entry with no user list yield no participant packets.
            foreach (CalendarEntryAttendeeJson Attendee in Input.Users.EmptyIfNull())
            {
                string UserId = $"{Attendee.UserId}";

                Frame<CalendarEntryParticipatingEntityPacket> p = new();
                // The id combines the entry id and the user id, so each attendee of one entry gets
                // its own link id. The same user listed twice would repeat it.
                p.Original.Id = Frame.AggregateId(CalendarEntryId, UserId);
                p.Original.CalendarEntry.Id = CalendarEntryId;
                p.Original.Participant.Type = MigrationDbContextTables.UserPacket;
                p.Original.Participant.Id = UserId;
                yield return p.Create();
            }
        }

        if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter))
        {
            // The project id is always treated as a reference to a matter packet.
            string ContactId = $"{Input.ProjectId}";
            string ContactTable = MigrationDbContextTables.MatterPacket;
            {
                Frame<CalendarEntryRelatedEntityPacket> p = new();
                // The link reuses the entry id as its own id, so each entry has at most one
                // related-matter link.
                p.Original.Id = CalendarEntryId;
                p.Original.CalendarEntry.Id = CalendarEntryId;
                p.Original.RelatedTo = PolymorphicIds.From(ContactId, ContactTable);
                yield return p.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
