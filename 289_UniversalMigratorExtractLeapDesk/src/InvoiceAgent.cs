namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// The invoice agent that the engine starts: invoices are found by the transaction search and read
/// with their details, as <see cref="InvoiceAgent_Transactions"/> does.
/// </summary>
internal class InvoiceAgent : InvoiceAgent_Transactions
{
}
