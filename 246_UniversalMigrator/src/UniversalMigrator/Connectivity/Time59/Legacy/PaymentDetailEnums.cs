/*
 * Defines two integer-backed enums for legacy payment records: whether a detail is a payment or a
 * refund, and the payment type.
 */
namespace UniversalMigrator.Connectivity.Time59.Legacy;

public enum PaymentDetailAction
{
    Unknown = 0,
    Payment = 1,
    Refund = 2,
}

public enum PaymentType
{
    Unknown = 0,
    Payment_Check = 1,
    Payment_CreditCard = 2,
    Payment_Cash = 3,
    Payment_WireTransfer = 4,
    Payment_LawPay = 5,
    Trust_Check = 6,
    Trust_CreditCard = 7,
    Trust_Cash = 8,
    Trust_WireTransfer = 9,
    Trust_LawPay = 10,
    Trust_Disbursement = 11,
    ApplyTrustToInvoice = 12,
    ApplyCreditToInvoice = 13,
    WriteOff = 14,
    /// <summary>
    /// Members from here on have no explicit values, so they continue from WriteOff: Check is 15,
    /// Cash is 16, and so on up to CheckLost at 26.
    /// </summary>
    Check,
    Cash,
    Space,
    Transfer,
    CheckRefund,
    CashRefund,
    SpaceRefund,
    TransferRefund,
    RefundDestroyed,
    MoveOut,
    MoveIn,
    CheckLost,
}
