/*
 * Integer codes for chart-of-account entry types, with zero as unknown.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum ChartOfAccountType
{
    Unknwon = 0,
    Detail = 1,
    Summary = 2,
    Text = 3
}
