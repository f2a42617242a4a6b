/*
 * Turns holiday-type calendar codes from the cache into migration packets. GetItemsAsync filters
 * the codes, and ConvertItemAsync yields up to two packets for each one: an all-day calendar entry
 * and, for court holidays only, a link to the court-holiday category. Both packets carry the same
 * Id derived from the code's Id, so the link's participant points back at the entry. Each packet
 * is produced only when its own Include switch is enabled.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

class CalendarHolidayAgent
    : Agent<CalendarCode, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required CalendarCodeCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarCode Input, QueryExtractorInputContext InputContext)
    {
        // One Id serves as both the entry's key and the link's participant Id, which keeps the two
        // packets tied together.
        var Id = GetCalendarCodeId(Input.Id);

        if (Include_CalendarEntry.IsEnabled())
        {
            // Only the start of the date range is set, from the holiday date placed in the target
            // time zone.
            yield return new Frame<CalendarEntryPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = CalendarEntryPacketKind.AllDay,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Date =
                    {
                        From = Input.HolidayDate.WithTimeZone(
                            TargetTimeZone.Value),
                    },
                },
            }.CreateIfValid();
        }

        // Holiday types other than Court yield just the calendar entry.
        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled() && Input.CalendarHolidayType == CalendarEntryMor.Court)
        {
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    CalendarEntryCategory =
                    {
                        Id = CalendarCategory_CourtHoliday,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket,
                        Id = Id,
                        Role = CalendarCategory_CourtHoliday,
                    },
                },
            }.Create();
        }
    }

    /// <summary>
    /// Codes of any other type in the cache are skipped.
    /// </summary>
    protected override IAsyncEnumerable<CalendarCode> GetItemsAsync(CancellationToken Token)
    {
        return Cache
            .Where(x => x.CodeType == CalendarCodeType.Holiday)
        ;
    }
}
