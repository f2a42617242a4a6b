/*
 * Lists invoices from the legacy database and yields up to two packets for each one, each behind
 * its own include switch: an AR invoice and a link from that invoice to its matter. Both packets
 * share the combined matter-and-bill id, so the link refers to the invoice built alongside it. The
 * invoice's due, created and updated times all come from the ledger's local date, placed in the
 * target time zone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

using CC = System.Threading.CancellationToken;

namespace UniversalMigrator.Extract.Juris.Agents;

internal class InvoiceAgent : Agent<Ledger, Include_Any>
{
#pragma warning disable CS0169, IDE0051
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Ledger Input, QueryExtractorInputContext InputContext)
	{
		var BillId = Ledger.MatterBillId(Input.MatterId, Input.BillId);
		var FormattedMatterId = $"{Input.MatterId}";
		if (Include_ArInvoice.IsEnabled())
		{
			// Transactions are loaded only when the invoice packet is wanted. Their totals are
			// summed to give the outstanding amount, and no transactions give zero.
			var Transactions = await LegacyDb.ListTransactionsAsync(Input.MatterId, Input.BillId).ToListAsync().DefaultAwait();
			var TransactionsTotal = Transactions.Select(x => x.Total).Sum();
			yield return new Frame<ArInvoicePacket>
			{
				Original =
				{
					Id = BillId,
					ReferenceCode = Input.Comment,
					Due = { At = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) },
					Outstanding = { Override = TransactionsTotal },
					Total = { Override = Input.Total },
					Created = { At = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) },
					Updated = { At = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();
		}
		// This check is independent of the first switch, so the matter link can be yielded even
		// when the invoice packet is not.
		if (Include_ArInvoiceRelatedMatter.IsEnabled())
		{
			yield return new Frame<ArInvoiceRelatedEntityPacket>
			{
				Original =
				{
					Id = BillId,
					ArInvoice = { Id = BillId },
					RelatedTo = PolymorphicIds.From(FormattedMatterId, MigrationDbContextTables.MatterPacket),
				},
			}.Create();
		}
	}

	/// <summary>
	/// Supplies the ledger rows this agent converts, passing the cancellation token straight to the
	/// legacy invoice query.
	/// </summary>
	protected override IAsyncEnumerable<Ledger> GetItemsAsync(CC Token)
	{
		return LegacyDb.ListInvoicesAsync(Token);
	}
#pragma warning restore CS0169, IDE0051
}
