/*
 * Sorts legacy activity tags into time, accounting or expense; zero, the enum default, means
 * unknown.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

enum ActivityTagType
{
    Unknown = 0,
    Time = 1,
    Accounting = 2,
    Expense = 3,
}
