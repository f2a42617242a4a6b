/*
 * Turns each legacy AR payment into up to two packets, the payment and its allocation to an
 * invoice, each gated by its own include switch; both share id, status, reference, amount and
 * serialized source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class ARPaymentAgent : Agent<ArPayment, Include_Any>
{
    public required Include_ArPayment Include_ArPayment { protected get; init; }
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ArPayment Input, QueryExtractorInputContext InputContext)
    {
        // The id comes from the invoice plus key-field pair, so the same key field under two
        // invoices still yields distinct payment ids.
        var paymentId = GetPaymentId((Input.Id.Invoice, Input.Id.KeyField));
        var displayOrder = Input.Id.KeyField;
        // A reversed payment is still emitted, marked Deleted in both packets.
        var status = Input.IsReversed ? PacketStatus.Deleted : PacketStatus.Current;

		if (Include_ArPayment.IsEnabled())
		{
			var output = new Frame<ArPaymentPacket>
			{
				Original =
				{
					Status = status,
					Id = paymentId,
					Kind = $"{Input.PaymentEntryType}",
					DisplayOrder = displayOrder,
					ReferenceCode = Input.ReferenceTo,
					Date = Input.PaymentDate.WithTimeZone(TargetTimeZone.Value),
					Amount = Input.Amount ?? 0,
				},
				Source =
				{
					Content = SerializeToString(Input),
				},
			}.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();

			yield return output;
		}

        if (Include_ArPaymentAllocation.IsEnabled())
        {

			// The allocation reuses the payment id as its own id and as its link to the payment
			// packet yielded above.
			var output = new Frame<ArPaymentAllocationPacket>
			{
				Original =
				{
					Status = status,
					Id = paymentId,
					DisplayOrder = displayOrder,
					ReferenceCode = Input.ReferenceTo,
					Amount = Input.Amount ?? 0,
					ArInvoice =
					{
						Id = GetInvoiceId(Input.InvoiceId),
					},
					ArInvoicePayment =
					{
						Id = paymentId,
					},
				},
				Source =
				{
					Content = SerializeToString(Input),
				},
			}.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();

			yield return output;
		}
	}
}
