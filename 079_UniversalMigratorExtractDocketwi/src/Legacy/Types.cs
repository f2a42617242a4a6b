namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Tracks the invoice type
/// </summary>
enum InvoiceType
{
    /// <summary>
    /// Zero is the default for an enum, so a field never assigned or left out of the JSON reads as
    /// Unknown rather than as a real invoice type.
    /// </summary>
    Unknown = 0,
    Bill = 1,
    Disbursement = 2,
    TrustRequest = 3,
}

/// <summary>
/// Tracks the status of a given invoice
/// </summary>
enum InvoiceStatus
{
    Unknown = 0,
    Paid = 1,
    Unpaid = 2,
}

/// <summary>
/// Tracks the kind of activity logged for expenses
/// </summary>
enum ExpenseActivityKind
{
    Unknown = 0,
    Expense = 1,
    FlatFee = 2,
}

/// <summary>
/// Tracks if a message is a generic message vs. email
/// </summary>
enum MessageKind
{
    Unknown = 0,
    Email = 1,
}

/// <summary>
/// Tracks disposition or sending state for a given message
/// </summary>
enum MessageStatus
{
    /// <summary>
    /// Numbers are fixed because stored or serialized values map back by number; renumbering would
    /// change the meaning of existing records.
    /// </summary>
    Unknown = 0,
    Imported = 1,
    Draft = 2,
    Sent = 3,
}
