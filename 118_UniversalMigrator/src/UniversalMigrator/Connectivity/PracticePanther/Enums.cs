/*
 * Declares the fixed sets of named integer codes used for bank accounts, custom fields, invoices,
 * matters, messages, phone calls and tasks, each set reserving zero as Unknown.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Zero is Unknown, so a field of this type left at its C# default value reads as Unknown rather
/// than as a real category.
/// </summary>
public enum BankAccountType
{
    Unknown = 0,
    Operating = 1,
    Trust = 2
}

public enum CustomFieldType
{
    Unknown = 0,
    TextBox = 1,
    Date = 2,
    DateTime = 3,
    Number = 4,
    Currency = 5,
    TextEditor = 6,
    DropDownList = 7,
    Checkbox = 8,
    Contact = 9
}

public enum InvoiceType
{
    Unknown = 0,
    Sale = 1,
    Refund = 2,
    Credit = 3
}

public enum MatterStatus
{
    Unknown = 0,
    Closed = 1,
    Pending = 2,
    Open = 3,
    Archived = 4
}

public enum MessageJsonType
{
    Unknown = 0,
    Text = 1,
    Secure = 2
}

public enum PhoneCommunicationDirection
{
    Unknown = 0,
    Inbound = 1,
    Outbound = 2
}

public enum TaskEntryStatus
{
    Unknown = 0,
    NotCompleted = 1,
    InProgress = 2,
    Completed = 3,
    Conditional = 4
}
