/*
 * Separates calendar entries from task entries; zero, the enum default, marks an unknown type.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

enum EventEntryType
{
    Unknown = 0,
    CalendarEntry = 1,
    TaskEntry = 2,
}
