/*
 * Turns each MatterDate record into up to three packets, each yielded only when its own include
 * switch is enabled: a link placing the record's date label as category of a calendar entry, an
 * all-day calendar entry, and a link from that entry to its matter. All three packets reuse the
 * record's Id, which is how the two links find the calendar entry without any lookup.
 * DateLabelCache supplies the entry's subject text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class MatterDateAgent : Agent<MatterDate, Include_Any>
{
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

    public required DateLabelCache DateLabels { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterDate Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id;

        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
        {
            // The participant names the calendar entry table and carries the record's own id, so
            // the category attaches to the entry built in the next block.
            var add = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntryCategory =
                    {
                        Id = Input.DateLabelId
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket,
                        Id = id
                    }
                }
            };

            yield return add.Create();
        }

        if (Include_CalendarEntry.IsEnabled())
        {
            // A label id missing from the cache makes the lookup null, so the subject falls back
            // to MagicString.Unknown and the entry is still produced.
            var subject = DateLabels.ById.TryGetValue(Input.DateLabelId)?.Subject ?? MagicString.Unknown;

            // AllDay with From and Till both set to Input.Date gives a one-day span; for example,
            // a deadline on the 5th yields From = Till = the 5th.
            var calendarEntry = new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = CalendarEntryPacketKind.AllDay,
                    Subject = subject,
                    Date =
                    {
                        From = Input.Date,
                        Till = Input.Date
                    }
                }
            };

            // Only this packet gets WithMeta(Input); the two link packets are created without it.
            yield return calendarEntry.WithMeta(Input).Create();
        }

        // The link shares the deadline's id and ties the entry produced above to its matter.
        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            var entry = new Frame<CalendarEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    CalendarEntry = { Id = id },
                    RelatedTo = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket)
                }
            };

            yield return entry.Create();
        }
    }
}
