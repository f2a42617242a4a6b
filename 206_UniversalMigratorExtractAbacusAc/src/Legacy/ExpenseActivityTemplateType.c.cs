/*
 * Lists categories for expense activity templates; Unknown (zero) and Other are separate members.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal enum ExpenseActivityTemplateType {
      Unknown    = 0
    , Fees       = 1
    , HardCosts  = 2
    , LateFees   = 3
    , SoftCosts  = 4
    , Taxes      = 5
    , Other      = 6
}
