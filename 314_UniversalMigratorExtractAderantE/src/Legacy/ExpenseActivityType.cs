/*
 * Three expense activity kinds; zero, the enum's default value, is Unknown.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal enum ExpenseActivityType
{
    Unknown = 0,

    HardCost = 1,

    SoftCost = 2,
}
