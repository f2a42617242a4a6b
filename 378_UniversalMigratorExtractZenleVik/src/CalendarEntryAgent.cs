/*
 * Converts each cached calendar entry record into a series of packets: the entry itself, a link to
 * its category, a link to its related matter and one link per participating staff user. Each of
 * the four outputs is produced only when its own include setting passes IsEnabled(false), and they
 * are yielded in that order. All of them share the id from GetCalendarEntryId, which ties the link
 * packets back to the entry packet. Location text comes from the Locations cache, and all-day
 * dates are re-zoned with TargetTimeZone.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntryJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry
    {
        protected get;
        init;
    }

    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
    {
        protected get;
        init;
    }

    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
    {
        protected get;
        init;
    }

    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry
    {
        protected get;
        init;
    }

    /// <summary>
    /// Source of the calendar entry records; GetItemsAsync hands it back directly as the item
    /// stream.
    /// </summary>
    public required CalendarEntryApiQuery Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Looked up by the entry's location id to build the office name and address text.
    /// </summary>
    public required LocationApiCache Locations
    {
        protected get;
        init;
    }

    /// <summary>
    /// Read with a null-conditional, so a missing setting passes null to WithTimeZone for all-day
    /// entries.
    /// </summary>
    public required Target_TimeZone_Resolved TargetTimeZone
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryJson Input, QueryExtractorInputContext InputContext)
    {
        var CalendarEntryId = GetCalendarEntryId(Input.Id);
        var CalendarEntryEntityTypeName = MigrationDbContextTables.CalendarEntryPacket;

        if (Include_CalendarEntry.IsEnabled(false))
        {
            // The location id may be null and the lookup may find nothing, so every address part
            // below is null-propagated.
            var Office = Locations.ById.TryGetValue(Input.Location?.Id);
            var OfficeAddress = Office?.Address;
            // Blank parts are dropped at each level: state and zip are joined first, then city and
            // that pair, so a missing state leaves just the zip after the city's comma.
            var LocationAndAddress = new[]
            {
                Office?.Name,
                OfficeAddress?.Address1,
                OfficeAddress?.Address2,
                new[]
                {
                    OfficeAddress?.City,
                    new[] { OfficeAddress?.State, OfficeAddress?.Zip_Code }.WhereIsNotBlank().JoinSpace()
                }.WhereIsNotBlank().Join(", "),
                OfficeAddress?.Country
            }.WhereIsNotBlank().JoinLine();

            DateTimeOffset? CalendarEntryStart = Input.Start;
            // With no end, the end falls back to the start, giving a zero-length entry instead of
            // an open-ended one.
            DateTimeOffset? CalendarEntryEnd = Input.End ?? Input.Start;

            // For all-day entries the wall-clock part of each value is kept and re-zoned to the
            // target zone, and the end is moved one day later so the range also covers the last
            // day.
            if (Input.All_Day)
            {
                if (CalendarEntryStart is { } _CalendarEntryStart)
                    CalendarEntryStart = _CalendarEntryStart.DateTime.WithTimeZone(TargetTimeZone?.Value);
                
                if (CalendarEntryEnd is { } _CalendarEntryEnd)
                    CalendarEntryEnd = _CalendarEntryEnd.AddDays(1).DateTime.WithTimeZone(TargetTimeZone?.Value);
            }

            Frame<CalendarEntryPacket> Calendar_Entry = new Frame<CalendarEntryPacket>()
            {
                Original =
                {
                    Id = CalendarEntryId,
                    Kind = CalendarEntryPacketKind.IsAllDay(Input.All_Day),
                    Subject = Input.Name.Coalesce(),
                    Description = TextMember.FromText(Input.Description),
                    Location = LocationAndAddress,
                    Date =
                    {
                        From = CalendarEntryStart,
                        Till = CalendarEntryEnd
                    },
                    IsPrivate = Input.Private
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }
                .WithMeta(Input)
                .Create();

            yield return Calendar_Entry;
        }
        
        // The category id comes from GetEventTypeId on the event type string, the same call
        // CalendarEntryCategoryAgent uses for its ids, so the link points at those category
        // packets.
        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled(false))
        {
            var Calendar_Entry_Category_Participating_Calendar_Entry = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = CalendarEntryId,
                    CalendarEntryCategory =
                    {
                        Id = GetEventTypeId(Input.Event_Type)
                    },
                    Participant =
                    {
                        Type = CalendarEntryEntityTypeName,
                        Id = CalendarEntryId
                    }
                }
            }.CreateIfValid();

            yield return Calendar_Entry_Category_Participating_Calendar_Entry;
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled(false))
        {
            // Case may be null, in which case the null id is still passed on to GetMatterId.
            var MatterId = GetMatterId(Input.Case?.Id);
            var MatterEntityTypeName = MigrationDbContextTables.MatterPacket;

            var Calendar_entry_related_matter = new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = CalendarEntryId,
                    CalendarEntry =
                    {
                        Id = CalendarEntryId
                    },
                    RelatedTo = PolymorphicIds.From(MatterId, MatterEntityTypeName)
                }
            }.CreateIfValid();

            yield return Calendar_entry_related_matter;
        }

        if (Include_CalendarEntryParticipatingUser.IsEnabled(false))
        {
            // ToHashSet removes repeated staff ids, so each user gets one link, and a null Staff
            // list yields no links.
            foreach (var UserId in Input.Staff.EmptyIfNull().Select(x => x.Id).ToHashSet())
            {
                var Mapped_User_Id = GetUserId(UserId);

                var Calendar_Entry_Participating_User = new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(CalendarEntryId, Mapped_User_Id),
                        CalendarEntry =
                        {
                            Id = CalendarEntryId
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Mapped_User_Id
                        }
                    }
                }.CreateIfValid();

                yield return Calendar_Entry_Participating_User;
            }
        }
    }

    protected override IAsyncEnumerable<CalendarEntryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
