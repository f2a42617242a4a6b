/*
 * Maps the one-letter codes stored in legacy calendar columns onto enum values, comparing without
 * regard to case.
 */
using System;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
    internal static class CalendarEntryMors
    {
        /// <summary>
        /// Any letter other than M, S or C, for example "X", falls to Unknown. A null Id throws,
        /// because ToUpperInvariant is called on it directly.
        /// </summary>
        public static CalendarEntryMor Parse(String Id)
            => Id.ToUpperInvariant() switch
            {
                "M" => CalendarEntryMor.Unknown_M,
                "S" => CalendarEntryMor.Unknown_S,
                "C" => CalendarEntryMor.Court,
                _ => CalendarEntryMor.Unknown
            };
    }
    internal static class CalendarEntryTypes
    {
        public static CalendarEntryType Parse(String Id)
            => Id.ToUpperInvariant() switch
            {
                "C" => CalendarEntryType.CalendarEntry,
                "M" => CalendarEntryType.Memo,
                "R" => CalendarEntryType.Reminder,
                "T" => CalendarEntryType.Task,
                _ => CalendarEntryType.Unknown
            };
    }
    internal static class CalendarEntryDispos
    {
        /// <summary>
        /// Only "F" or "f" is recognised; every other code maps to Unknown.
        /// </summary>
        public static CalendarEntryDispo Parse(String Id)
            => Id.ToUpperInvariant() switch
            {
                "F" => CalendarEntryDispo.OffCalendar,
                _ => CalendarEntryDispo.Unknown
            };
    }
}
