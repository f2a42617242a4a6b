/*
 * Time units for event reminders; Unknown is the zero default.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public enum EventJsonReminderType
    {
        Unknown,
        Minutes,
        Hours,
        Days,
        Weeks,
        Months,
    }
}
