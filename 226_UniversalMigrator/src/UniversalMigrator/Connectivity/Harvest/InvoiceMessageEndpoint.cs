/*
 * Per-invoice messages endpoint; an InvoiceId of 42 gives the fragment /invoices/42/messages.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class InvoiceMessageEndpoint : JsonEndpoint<InvoiceJson> {
	public required long InvoiceId { protected get; init; }

	protected override string GetFragment() => $"/invoices/{InvoiceId}/messages";
}
