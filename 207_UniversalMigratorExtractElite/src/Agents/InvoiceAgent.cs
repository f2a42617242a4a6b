/*
 * Emits invoice, payment and payment-allocation packets from cached invoices. For each invoice,
 * its ledgers are walked to sum billed and paid amounts, and each credit ledger can yield a
 * payment and an allocation. The invoice packet comes last because it needs both totals. Each
 * packet type is gated by its own include flag.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any> {
	
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArPayment Include_ArPayment { protected get; init; }
	public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
	
	public required InvoiceCache Cache { protected get; init; }
	public required LedgerByInvoiceCache Ledgers { protected get; init; }
	public required LedgerTypeCache LedgerTypes { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext) {
		string InvoiceId = $"{Input.Id}";
		
		decimal Billed = 0m;
		decimal Paid   = 0m;
		
		// Ledgers whose type is missing from LedgerTypes are skipped and count toward neither
		// total.
		foreach(Ledger Ledger in this.Ledgers.ByIds[Input.Id]) {
			string LedgerId = $"{Ledger.Id}";
			
			if(!this.LedgerTypes.ById.TryGetValue(Ledger.LedgerTypeId, out LedgerType? LedgerType)) {
				continue;
			}
			
			// Credit ledgers count as paid; every other ledger type counts as billed.
			if(LedgerType.Type == LedgerTypeType.Credit) {
				Paid += Ledger.Amount;
			} else {
				Billed += Ledger.Amount;
			}
			
			// The payment and the allocation reuse the ledger id, and the allocation links the
			// invoice by InvoiceId and the payment by that same ledger id.
			if(LedgerType.Type == LedgerTypeType.Credit) {
				if(this.Include_ArPayment.IsEnabled()) {
					yield return new ArPaymentPacket() {
						Id          = LedgerId,
						Description = LedgerType.Description,
						Date        = Ledger.Date,
						Amount      = Ledger.Amount,
					}.Create();
				}
				
				if(this.Include_ArPaymentAllocation.IsEnabled()) {
					yield return new ArPaymentAllocationPacket() {
						Id             = LedgerId,
						Amount         = Ledger.Amount,
						ArInvoice      = { Id = InvoiceId },
						ArInvoicePayment = { Id = LedgerId },
					}.Create();
				}
			}
		}
		
		// Totals are summed even when invoice packets are disabled, because the loop also drives
		// the payment packets.
		if(this.Include_ArInvoice.IsEnabled()) {
			// For example, billed ledgers of 500 and a credit of 200 give Outstanding 300 and
			// Total 500.
			decimal Outstanding = Billed - Paid;
			
			yield return new ArInvoicePacket() {
				Id   = InvoiceId,
				Due  = { At       = Input.Date },
				Outstanding = { Override = Outstanding },
				Total             = { Override = Billed      },
			}.Create();
		}
	}

	protected override IAsyncEnumerable<Invoice> GetItemsAsync(CancellationToken Token) => Cache;
}
