namespace UniversalMigrator.Extract.Abacus.Legacy;

/// <summary>
/// Values follow declaration order from zero; Unknown is the default, so reordering shifts every
/// number.
/// </summary>
enum ColumnConfigurationType
{
    Unknown,
    Integer,
    Text_Line,
    Date,
    NullableInteger,
    Boolean,
    Text_Area,
    Number
}

enum EventEntryPriority
{
    Unknown,
    Low,
    Normal,
    High,
    Urgent
}

enum EventEntryType
{
    Unknown,
    CalendarEntry,
    TaskEntry,
    // The names that the event reader gives a calendar entry and a task entry.
    Appointment = CalendarEntry,
    Event = TaskEntry,
}

enum WhoType
{
    Unknown,
    User,
    Group
}
