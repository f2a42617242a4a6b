/*
 * Defines the legacy code sets for bank and category accounts, custom fields, statuses, payment
 * entries, record kinds and transaction kinds, each reserving zero as Unknown.
 */
namespace UniversalMigrator.Extract.ObleLin.Legacy;

/// <summary>
/// Zero is Unknown, so a default or unset value never reads as a real account type.
/// </summary>
internal enum BankAccountType
{
    Unknown = 0,
    Trust = 1,
    Regular = 2,
}

internal enum CategoryAccountType
{
    Unknown = 0,
    Expense = 1,
    Asset = 2,
    ClientOverpayments = 3,
    OtherIncome = 4,
    Equity = 5,
    TrustEscrow = 6,
    TrustEscrowContra = 7,
}

internal enum CustomFieldDataType
{
    Unknown = 0,
    Text = 1,
    Date = 2,
    Bool = 3,
}

internal enum CustomFieldType
{
    Unknown = 0,
    EmployeeBool = 1,
    EmployeeDate = 2,
    KeyFieldBool = 3,
    KeyFieldDate = 4,
    KeyFieldMisc = 5,
}

internal enum EntityStatus
{
    Unknown = 0,
    Active = 1,
    Closed = 2,
    Inactive = 3,
}

/// <summary>
/// Only Draft is named, and casting any other stored integer gives an unnamed InvoiceStatus value
/// rather than an error.
/// </summary>
internal enum InvoiceStatus
{
    Unknown = 0,
    Draft = 1,
}

/// <summary>
/// Each member has an explicit number, so reordering members leaves stored integer values
/// unchanged.
/// </summary>
internal enum PaymentEntryType
{
    Unknown = 0,
    Adjust = 1,
    Credit = 2,
    CreditUsed = 3,
    Deposit = 4,
    DepositUsed = 5,
    NoClient = 6,
    Payment = 7,
    RefundCRE = 8,
    RefundDEP = 9,
    Retainer = 10,
    RetainerUsed = 11,
    RevAdj = 12,
    RevCred = 13,
    RevCreditUsed = 14,
    ReverseDeposit = 15,
    ReversePay = 16,
    RevRet = 17,
    RevRetUsed = 18,
    Tran = 19,
    TranCre = 20,
    TranRet = 21,
    TranDep = 22,
}

internal enum RecordType
{
    Unknown = 0,
    Matter = 1,
    Contact = 2,
}

internal enum SessionPostingStatus
{
    Unknown = 0,
    Posted = 1,
    NotPosted = 2,
}

internal enum TransationType
{
    Unknown = 0,
    Draft = 1,
    Time = 2,
    Expense = 3,
}
