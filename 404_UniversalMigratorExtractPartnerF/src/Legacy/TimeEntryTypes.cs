/*
 * Translates a one-letter time entry code into a TimeEntryType value.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal static class TimeEntryTypes
{
    public static TimeEntryType Parse(string Value)
    {
        // Matching is exact and case-sensitive, so null, "t" or any other string gives Unknown.
        return Value switch
        {
            "T" => TimeEntryType.Time,
            "B" => TimeEntryType.Bill,
            "W" => TimeEntryType.WriteOff,
            "A" => TimeEntryType.AutoTime,
            _ => TimeEntryType.Unknown,
        };
    }
}
