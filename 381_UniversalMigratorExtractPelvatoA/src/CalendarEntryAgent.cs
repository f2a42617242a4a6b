/*
 * Turns each calendar entry read from the Pelvato API into migration packets. Items come from the
 * injected query object, and each one goes through ConvertItemAsync. That method yields up to
 * three kinds of packet: the entry itself, a link to its matter, and one link per participating
 * user. Each kind is gated by its own include toggle, so any combination can be switched on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class CalendarEntryAgent
    : UniversalMigrator.Extract.Pelvato.Agents.Agent<
        CalendarEntryJson,
        Include_Any
>
{
    /// <summary>
    /// The three include toggles are checked independently for every item, so turning one off
    /// removes only its kind of packet.
    /// </summary>
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required CalendarEntryApiQuery Cache { protected get; init; }


    /// <summary>
    /// Yields packets lazily in a fixed order: the entry first, then the matter link, then the
    /// participant links.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing id becomes an empty string, so every packet from this item shares the same id
        // value.
        var id = Input.Id ?? String.Empty;
        var status = Input.IsRemoved ? PacketStatus.Deleted : PacketStatus.Active;

        if (this.Include_CalendarEntry.IsEnabled())
        {
            // The creator field is filled from the resource id list rather than a separate author
            // field; a null list becomes empty.
            var participatingUserIds = Input.ResourceIds.EmptyIfNull().Coalesce();

            var packet = new CalendarEntryPacket
            {
                Status = status,
                Id = id,
                Kind = CalendarEntryPacketKind.IsAllDay(Input.AllDay),
                Subject = Input.Subject ?? String.Empty,
                Description = TextMember.FromText(Input.Description ?? String.Empty),
                Location = Input.Location ?? String.Empty,

                Date =
                {
                    From = Input.StartTime,
                    Till = Input.EndTime,
                },

                Created =
                {
                    By = PolymorphicIds.FromUser(participatingUserIds),
                },
                Updated =
                {
                    At = Input.LastUpdated,
                },
            };
            yield return packet.Create();
        }

        if (this.Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // There is at most one matter per entry, so the link reuses the entry id as its own
            // id.
            var relatedMatterId = Input.MatterId ?? String.Empty;
            var relatedPacketType = MigrationDbContextTables.MatterPacket;

            var packet = new CalendarEntryRelatedEntityPacket
            {
                Id = id,

                CalendarEntry = new()
                {
                    Id = id,
                },
                RelatedTo = PolymorphicIds.From(
                    relatedMatterId,
                    relatedPacketType
                ),
            };
            yield return packet.CreateIfValid();
        }

        if (this.Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            // A null resource list gives no participant packets, not an error.
            var participants = Input.ResourceIds.EmptyIfNull();
            foreach (var singleParticipant in participants)
            {
                var participantType = MigrationDbContextTables.UserPacket;

                var packet = new CalendarEntryParticipatingEntityPacket
                {
                    Id = Frame.AggregateId(new[] { id, singleParticipant }),

                    CalendarEntry = new()
                    {
                        Id = id,
                    },
                    Participant = new()
                    {
                        Type = participantType,
                        Id = singleParticipant ?? String.Empty,
                    },
                };
                yield return packet.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// The query object is returned as the item stream itself, so it must enumerate
    /// CalendarEntryJson asynchronously.
    /// </summary>
    protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(CancellationToken Token)
        => this.Cache;
}
