namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Activity Status Describes the status of an activity
/// </summary>
internal enum ActivityStatus
{
    /// <summary>
    /// Zero is the default of an unset enum, so an unread or missing code ends up here rather than
    /// as New.
    /// </summary>
    Unknown = 0,
    New = 1,
    Draft = 2,
    GeneratedBill = 3,
    PrintedBill = 4,
    WrittenOff = 5,
    Invoiced = 6
}
