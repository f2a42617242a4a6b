/*
 * Simulates injecting AR invoices without any per-item checks. The agent runs when either of two
 * include options is enabled, and every invoice frame is accepted as is.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class InvoiceAgent
	: Agent<ArInvoicePacket, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArInvoiceAsExpenseActivity Include_ArInvoiceAsExpenseActivity { protected get; init; }

	/// <summary>
	/// Each option is queried with false as its argument.
	/// </summary>
	protected override bool IsEnabled()
	  => Include_ArInvoice.IsEnabled(false)
	  || Include_ArInvoiceAsExpenseActivity.IsEnabled(false);

	protected override Task<string> InjectItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context)
		=> Task.FromResult(Accept(Input));
}
