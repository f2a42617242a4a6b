namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// Invoice Status Describes the status of an invoice being generated or drafted
/// </summary>
internal enum InvoiceStatus
{
    /// <summary>
    /// Values 1 to 5 are bill states and 6 to 10 are the matching statement states, in the same
    /// order.
    /// </summary>
    Unknown = 0,
    GeneratedDraftBill = 1,
    PrintedDraftBill = 2,
    GeneratedBill = 3,
    PrintedBill = 4,
    RelievedBill = 5,
    /// <summary>
    /// Statement states start at 6, so a check for bills only must stop at 5.
    /// </summary>
    GeneratedDraftStatement = 6,
    PrintedDraftStatement = 7,
    GeneratedStatement = 8,
    PrintedStatement = 9,
    RelievedStatement = 10
}
