/*
 * Gives implementing types a calendar entry id, settable only during initialization.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasCalendarEntryId
{
    string CalendarEntryId { get; init; }
}
