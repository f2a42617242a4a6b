/*
 * Turns task status and priority text from the legacy data into enums. Each Parse upper-cases the
 * input with invariant culture and matches it against the Response_* constants. Null input passes
 * through ?. as null and, like unmatched text, falls to Unknown.
 */
using static UniversalMigrator.Extract.BelriNix.Legacy.Strings;

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
    internal static class TaskEntryStatuses
    {
        public static TaskEntryStatus Parse(String? Input) => Input?.ToUpperInvariant() switch
        {
            Response_Archived => TaskEntryStatus.Archived,
            Response_Deleted => TaskEntryStatus.Deleted,
            Response_Open => TaskEntryStatus.Open,
            _ => TaskEntryStatus.Unknown
        };
    }

    internal static class TaskEntryPriorities
    {
        public static TaskEntryPriority Parse(String? Input) => Input?.ToUpperInvariant() switch
        {
            Response_High => TaskEntryPriority.High,
            Response_Normal => TaskEntryPriority.Normal,
            Response_Low => TaskEntryPriority.Low,
            _ => TaskEntryPriority.Unknown
        };
    }
}
