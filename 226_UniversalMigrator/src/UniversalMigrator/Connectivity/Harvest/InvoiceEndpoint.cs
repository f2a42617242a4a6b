/*
 * Binds InvoiceJson to the /invoices path fragment.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class InvoiceEndpoint : JsonEndpoint<InvoiceJson> {
	protected override string GetFragment() => $"/invoices";

}
