/*
 * Translates legacy codes into event entry enums: a two-letter type code, matched without regard
 * to case, and a numeric priority from 1 to 9. Any other value, including a null type code, maps
 * to Unknown.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
internal static class EventEntryTypes
{
    public static EventEntryType Parse
        (string Input)
    {
        // The null-conditional call sends null input to the default arm, and upper-casing lets
        // "cm" match "CM".
        return Input?.ToUpperInvariant() switch
        {
            "CM" => EventEntryType.CalendarEntry,
            "TL" => EventEntryType.TaskEntry,
            _ => EventEntryType.Unknown,
        };
    }
}

internal static class EventEntryPriorities
{
    public static EventEntryPriority Parse
        (long input)
    {
        // Values 1–3 are low, 4–6 normal and 7–9 high; 0, negative numbers or 10 give Unknown.
        return input switch
        {
            1 => EventEntryPriority.Low_1,
            2 => EventEntryPriority.Low_2,
            3 => EventEntryPriority.Low_3,
            4 => EventEntryPriority.Normal_4,
            5 => EventEntryPriority.Normal_5,
            6 => EventEntryPriority.Normal_6,
            7 => EventEntryPriority.High_7,
            8 => EventEntryPriority.High_8,
            9 => EventEntryPriority.High_9,
            _ => EventEntryPriority.Unknown,
        };
    }
}
