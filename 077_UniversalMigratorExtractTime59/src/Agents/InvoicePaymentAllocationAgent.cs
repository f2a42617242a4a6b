/*
 * Turns cached payment allocation records into accounts-receivable payment-allocation packets that
 * link a payment to an invoice. GetItemsAsync supplies the records from the cache, and
 * ConvertItemAsync maps each one to zero or one packet. Each packet keeps the serialized input
 * record as its source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Persistence;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Storage;

using UniversalFS = UniversalMigrator.Common.Untilitties.UniversalFS;

namespace UniversalMigrator.Extract.Time59.Agents
{
	internal class InvoicePaymentAllocationAgent
		: Agent<PaymentAllocation, Include_Any>
	{
		public required Include_ArPaymentAllocation Include_ArPaymentAllocation
		{ protected get; init; }

		public required PaymentAllocationCsvCache Cache
		{ protected get; init; }

		/// <inheritdoc/>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			PaymentAllocation Input
			, QueryExtractorInputContext InputContext
		)
		{
			var id = $"{Input.Id}";

            // A record is skipped, with nothing yielded, when the switch is off, InvoiceId is
            // null, or Amount_Applied is 0M. Negative amounts still pass.
            if (Include_ArPaymentAllocation.IsEnabled() == true
				&& Input.InvoiceId.HasValue == true
				&& Input.Amount_Applied != 0M)
			{
				var @out = new Frame<ArPaymentAllocationPacket>()
				{
					Original =
					{
						Id = id,

						Amount = Input.Amount_Applied,
						ArInvoicePayment = { Id = $"{Input.PaymentId}" },
						ArInvoice =
						{
							Id = $"{Input.InvoiceId}",
						},
					},

					Source =
					{
						Content = Serialize(Input),
					},
				}.Create();
				yield return @out;
			}
		}

		protected override IAsyncEnumerable<PaymentAllocation> GetItemsAsync(
			CancellationToken Token
		) => Cache;

	}
}
