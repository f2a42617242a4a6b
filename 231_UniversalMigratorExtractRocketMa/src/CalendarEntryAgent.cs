/*
 * Converts each calendar entry from the injected query into migration packets: an entry packet, a
 * related-matter packet, and one participation packet per distinct user or contact. Each kind is
 * emitted only when its include switch is enabled. All of them carry the entry's id, so they link
 * back to one entry. Start and end dates are tagged with the configured time zone value.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

    public required CalendarEntryApiQuery Cache { protected get; init; }
    public required TimeZoneConfigurationApiCache TimeZone { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryJson Input, AgentContext InputContext)
    {
        // The string form of the entry id serves as the id of the entry and matter packets and as
        // the entry reference on every participant packet.
        var LocalId = $"{Input.Id}";

        if (Include_CalendarEntry.IsEnabled())
        {
            var Item = new Frame<CalendarEntryPacket>();
            Item.Original.Id = LocalId;
            Item.Original.Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDayEvent);
            Item.Original.Subject = Input.Title ?? "";
            Item.Original.Description = TextMember.FromText(Input.Notes ?? "");
            Item.Original.Date.From = Input.StartDate.WithTimeZone(TimeZone.Value);
            Item.Original.Date.Till = Input.EndDate.WithTimeZone(TimeZone.Value);
            Item.Original.Created.By = PolymorphicIds.FromUser($"{Input.OwnerId}");
            Item.Source.Content = Serialize(Input);
            Item.Source.View_Url = GetViewUrl(Input);

            yield return Item.Create();
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The matter candidate passes through FirstValidOrBlank, and the related packet is
            // yielded in every case once this switch is on, even when the entry has no matter.
            var (MatterId, MatterType) = PolymorphicIds.FirstValidOrBlank(
                ((string? MatterId, string MatterType)[])
                [
                    (GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                ]);

            var Item = new Frame<CalendarEntryRelatedEntityPacket>();
            Item.Original.Id = LocalId;
            Item.Original.CalendarEntry.Id = LocalId;
            Item.Original.RelatedTo = PolymorphicIds.From(MatterId, MatterType);

            yield return Item.Create();
        }

        // Sets drop duplicates, so an owner who is also an attendee yields one user packet. The
        // owner is always added, so an entry with no attendees still gets one participating user.
        var OwnerIds = new HashSet<long>();
        var ContactIds = new HashSet<long>();
        _ = Input.OwnerId;

        OwnerIds.Add(Input.OwnerId);

        foreach (var Attendee in Input.Attendees.EmptyIfNull())
        {
            // A nonzero UserId wins over any ContactId. An attendee with both ids null or zero is
            // dropped.
            if (Attendee.UserId is { } UserId && UserId != 0)
            {
                OwnerIds.Add(UserId);
            }
            else if (Attendee.ContactId is { } ContactId && ContactId != 0)
            {
                ContactIds.Add(ContactId);
            }
        }

        (bool IsEnabled, HashSet<long> Ids, string Type)[] ParticipantGroups =
        [
            (Include_CalendarEntryParticipatingUser.IsEnabled(), OwnerIds, MigrationDbContextTables.UserPacket),
            (Include_CalendarEntryParticipatingContact.IsEnabled(), ContactIds, MigrationDbContextTables.ContactPacket),
        ];

        foreach (var (IsEnabled, Ids, Type) in ParticipantGroups.Where(Item => Item.IsEnabled))
        {
            foreach (var Id in Ids)
            {
                var Item = new Frame<CalendarEntryParticipatingEntityPacket>();

                // The id joins entry id, type and participant id, so user 7 and contact 7 on entry
                // 12 get distinct ids.
                Item.Original.Id = Frame.AggregateId(LocalId, Type, $"{Id}");
                Item.Original.CalendarEntry.Id = LocalId;
                Item.Original.Participant.Type = Type;
                Item.Original.Participant.Id = $"{Id}";

                yield return Item.Create();
            }
        }
    }

    /// <summary>
    /// The query object is returned directly as the async stream of source items.
    /// </summary>
    protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
