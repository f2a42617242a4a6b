/*
 * Converts one legacy holiday row into at most one all-day calendar entry frame. The frame is
 * emitted only when the calendar entry include flag is enabled. Its id comes from the base class
 * helper applied to the holiday id, and the row's raw content is serialized into the frame's
 * source section.
 */
namespace UniversalMigrator.Extract.JalmeVan.Agents;

using Legacy = Legacy;
using Agents = UniversalMigrator.Agents;

internal class CalendarEntryHolidayAgent : Agent<Legacy.CalendarEntryHoliday, Agents.Include_Any>
{
    /// <summary>
    /// Required init-only flag with a protected getter, so it is set by whoever creates the agent
    /// and is read only within the agent hierarchy.
    /// </summary>
    public required Agents.Include_CalendarEntry Include_CalendarEntry { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntryHoliday Input, Agents.QueryExtractorInputContext InputContext)
    {
        var CalendarEntryId = Agent<Legacy.CalendarEntryHoliday, Agents.Include_Any>.GetCalendarEntryHolidayId(Input.Id);

        // When the flag is off, nothing is yielded and this row produces an empty sequence.
        if(Agents.FlagOptions.IsEnabled(this.Include_CalendarEntry)) {
            yield return new Storage.Frame<Storage.CalendarEntryPacket>()
            {
                Original =
                {
                    Id = CalendarEntryId,
                    Kind = Storage.CalendarEntryPacketKind.AllDay,
                    Subject = Input.Subject,
                    
                    Date =
                    {
                        // The source time is a DATE column (no TZ), assumed to sit at midnight in
                        // the JALMEVAN staff's local TZ — which we model as TargetTimeZone.
                        From = Input.Date_From.WithTimeZone(this.TargetTimeZone.Value),
                    }
                },

                Source =
                {
                    Content = this.SerializeToString(Input.Raw_Content),
                },
            }.CreateIfValid();
        }
    }
}
