/*
 * Lists the statuses a fee or cost entry can have, each pinned to an explicit integer.
 */
namespace UniversalMigrator.Extract.LawBase.Legacy;

public enum FeesCostsStatus
{
    /// <summary>
    /// Zero is the enum's default value, so an unset status reads as Unknown.
    /// </summary>
    Unknown = 0,
    Billed = 1,
    CreditMemo = 2,
    DraftBill = 3,
    Input = 4,
    Paid = 5,
    Paid_via_CreditMemo = 6,
    Paid_via_WriteOff = 7,
    Paid_via_WriteOff_CreditMemo = 8,
    WorkInProgress = 9,
    WriteOff_CreditMemo = 10,
    WriteOff = 11,
}
