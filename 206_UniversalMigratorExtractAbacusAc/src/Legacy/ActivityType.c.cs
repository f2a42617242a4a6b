/*
 * Lists kinds of activity charge, with zero as the default Unknown.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal enum ActivityType {
      Unknown    = 0
    , NoCharge   = 1
    , NonBillable = 2
    , Free       = 3
    , Bill       = 4
}
