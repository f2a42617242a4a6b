/*
 * Turns one CalendarEntry into a stream of packets: the entry itself, a link to its matter, and
 * one packet per participating user and per participating contact. Each of these sections runs
 * only when its own include flag is enabled. Every packet refers back to the entry through the
 * same calendarEntryId taken from the input. Packets are yielded in a fixed order: entry, matter
 * link, users, contacts.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
    /// <summary>
    /// The four include flags are checked independently, so turning one off drops only that kind of
    /// packet and leaves the others unchanged.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CalendarEntry Input,
        QueryExtractorInputContext InputContext)
    {
        var calendarEntryId = Input.Id;

        if (Include_CalendarEntry.IsEnabled())
        {
            var frame = new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = calendarEntryId,
                    Subject = Input.Subject,
                    Location = Input.Location,
                    Date =
                    {
                        From = Input.Date_From_Local.WithTimeZone(TargetTimeZone.Value),
                        Till = Input.Date_Till_Local.WithTimeZone(TargetTimeZone.Value)
                    },
                    IsPrivate = Input.IsPrivate
                }
            };

            var EnabledNone = frame.WithMeta(Input).Create();

            yield return EnabledNone;
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            var matterId = Input.MatterId;
            var matterType = MigrationDbContextTables.MatterPacket;


            // The related-matter packet uses the calendar entry id as its own Id, so each entry
            // yields at most one such link. Unlike the other packets, it is built with
            // CreateIfValid rather than Create.
            var calendarEntryRelatedMatterFrame = new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                    {
                        Id = calendarEntryId,
                        CalendarEntry = { Id = calendarEntryId },
                        RelatedTo = PolymorphicIds.From(matterId, matterType)
                    }
            };
            var calendarEntryRelatedMatter = calendarEntryRelatedMatterFrame.CreateIfValid();

            yield return calendarEntryRelatedMatter;
        }

        // The tuple array lets users and contacts share one loop body. Both flags are read once,
        // when the array is built and before any participant is visited. Type is used both in the
        // aggregate Id and as Participant.Type.
        foreach (var (FlagOption, Participants, Type) in new[]
        {
            (FlagOption: Include_CalendarEntryParticipatingUser.IsEnabled(), Participants: Input.ParticipatingUsers, Type: MigrationDbContextTables.UserPacket),
            (FlagOption: Include_CalendarEntryParticipatingContact.IsEnabled(), Participants: Input.ParticipatingContacts, Type: MigrationDbContextTables.ContactPacket),
        })
        {
            if (FlagOption)
            {
                // Despite its name, CalendarEntryParticipatingContact holds a user id on the first
                // pass and a contact id on the second. Its index from WithIndexes becomes
                // DisplayOrder.
                foreach (var (CalendarEntryParticipatingIndex, CalendarEntryParticipatingContact) in Participants.WithIndexes())
                {
                    var frameCalendarEntryParticipatingContact = new Frame<CalendarEntryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id =  Frame.AggregateId(calendarEntryId, Type, CalendarEntryParticipatingContact),
                            DisplayOrder = CalendarEntryParticipatingIndex,
                            CalendarEntry = { Id = calendarEntryId },
                            Participant =
                            {
                                Type = Type,
                                Id = CalendarEntryParticipatingContact
                            }
                        }
                    };
                    var CalendarEntryParticipatingContactPacket = frameCalendarEntryParticipatingContact.Create();

                    yield return CalendarEntryParticipatingContactPacket;
                }
            }
        }
        
    }
}
