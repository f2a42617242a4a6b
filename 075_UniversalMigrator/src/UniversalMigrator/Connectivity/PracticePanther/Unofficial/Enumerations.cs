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
    Conditional = 4,
    // The name that callers at another version use for a complete activity.
    Completed = Complete,
}
public enum ActivityType
{
    Unknown = -1,
    Call = 0,
    Task,
    Event,
    Email,
    Note,
    // The name that callers use for a note that no matter holds (a contact's note).
    ContactNote = Note,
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
    Not_Billable,
    // Names that callers at another version use for an entry that is not billable.
    Non_Billable = Not_Billable,
    not_billable = Not_Billable,
}
public enum CustomFieldDefinitionObjectType
{
    Unknown,
    Company,
    Matter,
    Contact,
    // Names that callers at another version use for a company (account) and a person (contact).
    Account = Company,
    Person = Contact,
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
    Contact,
    // A type that callers name and the list above lacks: a percentage.
    Percent,
    // Names that callers at another version use for the types above.
    Text = TextBox,
    TextArea = TextEditor,
    Dropdown = DropDownList,
    CheckBox = Checkbox,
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
public enum MatterStatus { Closed = 2, Pending, Open = 4,
    // A status that callers name and the list above lacks: a matter moved elsewhere.
    Moved }
