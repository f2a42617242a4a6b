/*
 * Declares integer-coded enums for legacy activity, billing, receivable, classification, rate,
 * invoice, custom-field and name records, and the explicit values fix how stored numbers map to
 * members.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Security.Cryptography;

namespace UniversalMigrator.Extract.TimeSlips.Legacy;

/// <summary>
/// No member is 0, so a default or zero-valued field holds an unnamed value.
/// </summary>
enum ActivityBillStatus
{
    Billable=1,
    DoNotBill=2,
    NoCharge=3,
    Override=4
}


enum ActivityRateType
{
    Unknown = 0,
    Hourly=1,
    FlatFee=2
}

enum ActivityTransactionType
{
    TimeEntry=1,
    ExpenseEntry=2,
}

enum ArTransactionClassification
{
    Unknown=0,
    Unknown1=1,
    Unknown4=2,
}

enum ArTransactionType
{
    Unknown = 0,
    Payment=1,
    Credit=2,
    WriteOff=3,
    Refund=4,
    Invoice=5,
    ReversedPayment=6,
    Unknown7=7,
    Transfer=8,
    Discount=9,
    /// <summary>
    /// These take implicit values continuing from Discount: ReversedRefund is 10 and
    /// RetainerTransfer is 11.
    /// </summary>
    ReversedRefund,
    RetainerTransfer,
}

enum ClassificationStatus
{
    Unknown=0,
    Open=1,
    Inactive=2,
    Closed=3,
    /// <summary>
    /// Values jump from 3 to 10 and 255, and any other number casts to an unnamed member.
    /// </summary>
    Template=10,
    Deleted=255,
}

enum RateLevelType
{
    Unknown=0,
    Hourly=1,
    Unknown2=2,
}

enum RateSource
{
    Unknown=0,
    User=1,
    Client=2,
    Task=3,
}

enum InvoiceNumberType
{
    G=0,
    C=1,
    I=2
}

enum InvoiceStatus
{
    Unknown=0,
    Unavailable=1,
    NotAvailable=2,
    Proof=3,
    Unpaid=4,
    PartiallyPaid=5,
    PaidInFull=6
}

public enum CustomFieldDefinitionType
{
    Unknown=0,
    GroupHeaders=1, Text=2, Date=3, List=4, User=5, Percent=6, Money=7, Number=8, Hours=9
}

enum CustomFieldDefinitionParentType
{
    Unknown=0,
    Contact=1,User=2,Activity=3
}

/// <summary>
/// No member is 2, and the zero default is User, not Unknown, which is 100.
/// </summary>
enum NameType
{
    User=0,
    Client=1,
    ActivityCode=3,
    ExpenseCode=4,
    Unknown=100
}
