/*
 * Converts each event summary from the event cache into a calendar entry packet. For every
 * distinct webinar group id the event lists, it also yields a packet linking that entry to a
 * calendar entry category. GetItemsAsync supplies the cache as the item source, and
 * ConvertItemAsync yields the packets for one event, with each section gated by its include flag.
 * Both sections use the event id computed once from the item id, so the category links point at
 * the same calendar entry.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.VFairs.Caching;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.VFairs.Agents
{
    internal class EventAgent : Agent<EventSummaryJson, Include_Any>
    {
        public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
        public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

        public required EventApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(EventSummaryJson Input, QueryExtractorInputContext InputContext)
        {
            string eventId = GetEventId(Input.Id);

            if (FlagOptions.IsEnabled(Include_CalendarEntry))
            {
                // Only a status equal to Settings.Status_Scheduled makes the entry active; any
                // other value, null included, gives Inactive.
                PacketStatus status = Input.Status == Settings.Status_Scheduled
                    ? PacketStatus.Active
                    : PacketStatus.Inactive;

                DateTimeOffset? utcStart = Input.Utc_Start_Time.Parse().AsDateTime().TryGetValue()?.WithOffset();
                // End_Time is read as a duration added to the start, not as a clock time: a start
                // of 10:00 with End_Time parsing to 01:30 gives Till 11:30. If End_Time fails to
                // parse, the duration is zero and Till equals From. If the start fails to parse,
                // the lifted addition leaves Till null as well.
                TimeSpan duration = Input.End_Time.Parse().AsTimeSpan().TryGetValue() ?? TimeSpan.Zero;
                DateTimeOffset? utcEnd = utcStart + duration;

                Frame<CalendarEntryPacket> ev = new()
                {
                    Original =
                    {
                        Status = status,
                        Id = eventId,
                        DisplayOrder = Input.Sequence.Parse().AsLong().TryGetValue(),
                        Subject = Input.Title ?? String.Empty,
                        Location = new[] { Input.Location_Link, Input.Location }.WhereIsNotBlank().JoinLine(),
                        Date =
                        {
                            From = utcStart,
                            Till = utcEnd,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                };

                yield return ev.Create();
            }

            if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry))
            {
                // Raw ids are de-duplicated before conversion, so a group listed twice yields one
                // relation. ToList materialises the set before any packet is yielded.
                foreach (string categoryIdRaw in Input.Multiple_Webinar_Group_Id.SplitComma(StringSplitOptions.RemoveEmptyEntries).Distinct().ToList())
                {
                    string categoryId = GetEventCategoryId(categoryIdRaw);

                    Frame<CalendarEntryCategoryParticipatingEntityPacket> relation = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(eventId, categoryId),
                            CalendarEntryCategory =
                            {
                                Id = categoryId,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.CalendarEntryPacket,
                                Id = eventId,
                            },
                        },
                    };

                    yield return relation.Create();
                }
            }
        }
        protected override IAsyncEnumerable<EventSummaryJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
