/*
 * Enums for legacy calendar entry, phone and task priority values, each starting at Unknown.
 */
namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal enum CalendarEntryType
{
    /// <summary>
    /// Members number implicitly from 0, so Unknown is the default value.
    /// </summary>
    Unknown,
    Type1,
    Type2,
    Type3,
    Type4,
    Type5,
    Type6,
}

internal enum PhoneType
{
    Unknown,
    Fax,
    Work,
    Cell,
}

internal enum TaskEntryPriority
{
    Unknown,
    Urgent,
    Medium,
    Regular,
    Low,
}
