/*
 * Lists an activity's billing states; Unknown is zero, the enum's default value.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal enum ActivityBillingStatus {
      Unknown  = 0
    , Billed   = 1
    , Unbilled = 2
}
