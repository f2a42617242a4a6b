/*
 * Integer codes classifying chart-of-account entries by kind, zero meaning unknown.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum ChartOfAccountKind
{
    Unknwon = 0,
    Liability = 1,
    Capital = 2,
    Expense = 3,
    Asset = 4,
    Income = 5,
    Retained_Earnings = 6,
    Text = 7
}
