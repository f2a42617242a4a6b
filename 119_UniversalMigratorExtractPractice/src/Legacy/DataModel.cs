/*
 * Defines the legacy data model's fixed code sets as internal enums. Every enum gives each member
 * an explicit integer and puts Unknown at zero, so a default or unset value reads as Unknown
 * rather than as a real kind. The numbers are explicit, so reordering members does not change any
 * member's integer value.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal enum BillableType
{
    Unknown = 0,
    NonBillable = 1,
    Billable = 2,
    WriteOff = 3,
    Billed = 4,
    Drafted = 5
}

internal enum DataDbType
{
    Unknown = 0,
    Client = 1,
    Employee = 2,
    Entity = 3,
    Role = 4,
    Matter = 5
}

internal enum DisbursementType
{
    Unknown = 0,
    IncurredDisbursement = 1,
    AnticipatedDisbursement = 2,
    ContingentDisbursement = 3,
    OfficeExpense = 4
}

internal enum EntityKind
{
    Unknown = 0,
    Person = 1,
    Company = 2,
    Group = 3
}

internal enum InvoiceAllocationType
{
    Unknown = 0,
    Collection = 1,
    /// <summary>
    /// WriteOff is 2 here but 3 in BillableType, so a value cannot be moved between the two enums
    /// by casting its integer.
    /// </summary>
    WriteOff = 2,
    Payment = 3,
    CreditNote = 4
}

internal enum InvoiceItemType
{
    Unknown = 0,
    Fee = 1,
    Disbursement = 2,
    CostRecovery = 3,
    Discount = 4,
    Other = 5,
    AnticipatedDisbursement = 6,
    // The expense kinds that the invoice item agent names; the stored codes give none of them.
    Expense = 7,
    Adjustment_Expense = 8,
    Tax_Expense = 9
}

internal enum InvoiceStatus
{
    Unknown = 0,
    Draft = 1,
    Issued = 2,
    Closed = 3,
    Cancelled = 4
}

internal enum LabelType
{
    Unknown = 0,
    Client = 1,
    Matter = 2,
    Transaction = 3
}

internal enum MatterStatus
{
    Unknown = 0,
    InProgress = 1,
    OnHold = 2,
    Completed = 3,
    NotProceeding = 4
}

internal enum PaymentStatusKind
{
    Unknown = 0,
    NotPayable = 1,
    Unpaid = 2,
    Paid = 3,
    Cancelled = 4
}

internal enum PropertyDataType
{
    Unknown = 0,
    Text = 1,
    Long = 2,
    Decimal = 3,
    Date = 4,
    Time = 5,
    DateTime = 6,
    Boolean = 7
}

internal enum PropertyType
{
    Unknown = 0,
    InternalProperty = 1,
    MatterProperty = 2,
    SupplierProperty = 3,
    ClientProperty = 4,
    FileProperty = 5,
    WorkflowProperty = 6,
    EmployeeProperty = 7,
    TransactionProperty = 8
}

internal enum TaskEntryKind
{
    Unknown = 0,
    Task = 1,
    Event = 2
}

internal enum TaskEntryStatus
{
    Unknown = 0,
    InProgress = 1,
    Awaiting = 2,
    /// <summary>
    /// InProgress is 1 in both this enum and MatterStatus, but OnHold is 3 here and 2 there. Cast
    /// by integer, a matter's Completed (3) would read as OnHold here.
    /// </summary>
    OnHold = 3,
    Completed = 4
}

internal enum WorkItemEntryStatus
{
    Unknown = 0,
    Pending = 1,
    Finalized = 2
}

internal enum WorkItemEntryType
{
    Unknown = 0,
    TimedFee = 1,
    /// <summary>
    /// CostRecovery is 2 here but 3 in InvoiceItemType.
    /// </summary>
    CostRecovery = 2,
    ItemisedFee = 3,
    Leave = 4
}
