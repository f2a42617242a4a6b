namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Reads invoices from "invoices", one by Id or all at once.
/// </summary>
public class InvoiceEndpoint()
	: JsonEndpoint<InvoiceJson>
{
	protected override string GetFragment() => "invoices";
}
