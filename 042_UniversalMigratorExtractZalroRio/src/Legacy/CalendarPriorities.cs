/*
 * Translates stored numeric calendar priority codes into CalendarPriority values.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
    internal static class CalendarPriorities
    {
        /// <summary>
        /// Codes such as 0 or 4 fall to Unknown rather than throwing.
        /// </summary>
        public static CalendarPriority Parse(long Input) => Input switch
        {
            1 => CalendarPriority.Low,
            2 => CalendarPriority.Normal,
            3 => CalendarPriority.High,
            _ => CalendarPriority.Unknown
        };
    }
}
