namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;
public enum ActivityStatus
{
    Unknown = -1,
    Not_Started = 0,
    In_Process,
    Complete,
    /// <summary>
    /// Conditional is 4 and no member takes 3.
    /// </summary>
    Conditional = 4
}
public enum ActivityType
{
    Unknown = -1,
    Call = 0,
    Task,
    Event,
    Email,
    Note
}
public enum ActivityPriority
{
    Unknown = 0,
    Low,
    Medium,
    High
}
public enum BillableEntryStatus
{
    Unknown = -1,
    /// <summary>
    /// Billable starts at 1, so Billed, Paid and Not_Billable take 2, 3 and 4.
    /// </summary>
    Billable = 1,
    Billed,
    Paid,
    Not_Billable
}
public enum CustomFieldDefinitionObjectType
{
    Unknown,
    Company,
    Matter,
    Contact
}
public enum CustomFieldDefinitionValueType
{
     Unknown,
    TextBox,
    Date,
    DateTime,
    Number,
    Currency,
    TextEditor,
    DropDownList,
    Checkbox,
    Contact
}
public enum ExpenseCostType
{
    Unknown = -1,
    SoftCost = 0,
    HardCost = 1
}
public enum InvoiceType { Sale = 0, Refund, Credit}
public enum InvoiceStatus { Unknown = -1, Saved = 1, Paid = 4, Pending_Approval = 10 }
/// <summary>
/// Pending gets 3 implicitly from Closed = 2, and Open = 4 is explicit; the enum has no Unknown
/// member, so an unset value reads as 0, which names no status.
/// </summary>
public enum MatterStatus { Closed = 2, Pending, Open = 4 }
