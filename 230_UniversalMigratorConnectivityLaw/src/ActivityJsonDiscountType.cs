/*
 * Names two discount kinds; an unset value, zero, reads as Unknown.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public enum ActivityJsonDiscountType {
    Unknown = default,
    Percent = 1,
    Amount = 2
}
