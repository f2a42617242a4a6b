/*
 * Names the four kinds of record an activity can be converted into.
 */
namespace UniversalMigrator.Extract.Selrelin;

public enum ConvertToActivityType {
    Task,
    MatterNote,
    CalendarEntry,
    TimeEntry
}
