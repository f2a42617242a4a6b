/*
 * Turns cached activity records of the event type into calendar-entry packets for migration.
 * GetItemsAsync filters the shared cache, and ConvertItemAsync then yields, for each activity, an
 * entry packet, a related-matter link and one participant packet per assigned user or contact,
 * each gated by its own include switch. Every packet reuses the activity's Guid as the calendar
 * entry id, so the links point at the entry packet built from the same input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.Common;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class CalendarEntryAgent : Agent<ActivityListJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required ActivityListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityListJson Input, QueryExtractorInputContext InputContext)
    {
        if (Include_CalendarEntry.IsEnabled())
        {
            var Result = new Frame<CalendarEntryPacket>();

            Result.Original.Id = Input.Guid;
            Result.Original.Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDayActivity);
            Result.Original.Subject = Input.Name;
            Result.Original.Description = TextMember.FromText(Input.Description);
            Result.Original.Location = Input.Location;
            Result.Original.Date.From = Input.StartDateTime;
            Result.Original.Date.Till = Input.EndDateTime;
            Result.Original.IsPrivate = Input.IsPrivate;
            Result.Original.Created.At = Input.CreatedDate;
            // A missing creator or creator Guid passes null on; the null-forgiving operator only
            // silences the nullable warning.
            Result.Original.Created.By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? null!);

            Result.Source.Content = Serialize(Input);
            yield return Result.Create();
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The link's Id equals the entry's Guid, so each activity yields at most one
            // related-matter packet, and unlike the other packets it goes through CreateIfValid.
            yield return new Frame<CalendarEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Input.Guid,
                    CalendarEntry = { Id = Input.Guid },
                    RelatedTo = PolymorphicIds.From(Input.Project?.Guid ?? null!, MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();
        }

        // Pairing each participant kind with its switch and table name lets one loop handle both
        // users and contacts; a null list becomes empty via EmptyIfNull, and the lazy Select is
        // only enumerated after the Include check passes.
        foreach (var (Include, Ids, Type) in new (bool Include, IEnumerable<string> Ids, string Type)[]
        {
            (Include_CalendarEntryParticipatingUser.IsEnabled(), Input.AssignedToUsers.EmptyIfNull().Select(x => x. Guid ?? null!), MigrationDbContextTables.UserPacket),
            (Include_CalendarEntryParticipatingContact.IsEnabled(), Input.AssignedToContacts.EmptyIfNull().Select(x => x. Guid ?? null!), MigrationDbContextTables.ContactPacket)
        })
        {
            if (!Include) continue;

            foreach (var Item in Ids)
            {
                // The aggregate id mixes entry Guid, table name and participant id, so for entry
                // "A" a user "U1" and a contact "U1" still get distinct ids because Type differs.
                yield return new Frame<CalendarEntryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Input.Guid, Type, Item),
                        CalendarEntry = { Id = Input.Guid },
                        Participant =
                        {
                            Type = Type,
                            Id = Item
                        }
                    }
                }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<ActivityListJson> GetItemsAsync(CancellationToken Token)
    {
        // Only Event-type activities become calendar entries; every other activity type in the
        // cache is skipped here.
        return Cache.SafeValues.Where(x => x.Type == ActivityType.Event).ToAsyncEnumerable();
    }
}
