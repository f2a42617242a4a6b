/*
 * Turns each extracted calendar entry into a stream of packets, each kind switched on by its own
 * include setting: the entry itself, links to its contact and matter, a link to the user who owns
 * its calendar, and a category link when that calendar has no owning user. The calendar is looked
 * up in the shared CalendarCache, which CalendarEntryCategoryAgent also enumerates, so both agents
 * treat the same calendars as categories.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;
using Index = System.Int64;

#pragma warning disable CA1813 // Avoid unsealed attributes or overriding.
#pragma warning disable IDE1006 // Naming Style

namespace UniversalMigrator.Extract.Docketwise.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

    public required CalendarCache Calendars { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
    {
        // Entry id as a string, used as the id of the entry, user and category packets and as the
        // base of the related-entity ids.
        var id = $"{Input.Id}";
        var categoryPacketType = MigrationDbContextTables.CalendarEntryPacket;
        // Null when the entry's CalendarId is not in the cache; the category packet below is then
        // skipped and the user participant gets no user id.
        var calendar = Calendars.ById.TryGetValue(Input.CalendarId, defaultValue: null);

        if (Include_CalendarEntry.IsEnabled())
        {
            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = CalendarEntryPacketKind.IsAllDay(Input.AllDay),
                    Subject = Input.Subject,
                    Description = TextMember.FromHtmlOrText(Input.Description),
                    Date =
                    {
                        From = Input.Date_From,
                        Till = Input.Date_Till,
                    },
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                },
                Source = { Content = Serialize(Input) }
            }.Create();
        }

        // Contact and matter links have the same shape, so each is given as its include switch,
        // the id held on the entry and the packet table it points to.
        foreach ((bool included, Index? entryTypeId, string entryTypePacketId) in new[]
        {
            (Include_CalendarEntryRelatedContact.IsEnabled(), Input.ContactId, MigrationDbContextTables.ContactPacket),
            (Include_CalendarEntryRelatedMatter.IsEnabled(), Input.MatterId, MigrationDbContextTables.MatterPacket),
        })
        {
            if (!included) continue;

            // The id is built from the entry id and the target table name rather than the entry id
            // alone, since one entry can yield two of these packets.
            yield return new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(id, entryTypePacketId),
                    CalendarEntry = { Id = id },
                    RelatedTo = PolymorphicIds.From($"{entryTypeId}", entryTypePacketId),
                },
            }.CreateIfValid();
        }

        if (Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            yield return new Frame<CalendarEntryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntry = { Id = id },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = $"{calendar?.UserId}",
                    },
                }
            }.CreateIfValid();
        }

        // Only user-less calendars become categories in CalendarEntryCategoryAgent. An entry in
        // such a calendar is linked as a participant of the category built from its calendar.
        // Entries in user calendars get only the participating-user packet.
        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled() &&
            calendar is not null && !calendar.UserId.HasValue)
        {
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntryCategory = { Id = $"{calendar.Id}" },
                    Participant =
                    {
                        Type = categoryPacketType,
                        Id = id,
                    },
                }
            }.CreateIfValid();
        }
    }
}
