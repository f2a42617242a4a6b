namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// The queries that list the legacy database objects named in the records' remarks.
/// </summary>
internal static class Queries
{
    public const string QueryListActivities = "SELECT * FROM activity";
    public const string QueryListActivityNotes = "SELECT * FROM activity_notes";
    public const string QueryListTimekeepers = "SELECT * FROM timekeeper";
    public const string QueryListUsers = "SELECT * FROM user";
}
