/*
 * Turns each invoice record into a refund payment packet and an allocation packet that links the
 * payment back to its invoice. Both packets share the same payment id, status, amount and
 * reference code.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class PaymentAgent : Agent<Invoice, Include_Any>
{
	public required Include_ArPayment Include_ArPayment { protected get; init; }
	public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
	public required PaymentTypeCache_ByReferenceCode Cache { protected get; init; }


	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetPaymentId(Input.Id);
		// Reversed invoices are emitted as Deleted rather than being skipped.
		PacketStatus Status = Input.IsReversed ? PacketStatus.Deleted : PacketStatus.Active;
		string Kind = PaymentKind.Refund();

		// Adds fees, disbursements and both taxes before negating; for example, 100 + 20 + 5 + 0 =
		// 125 becomes -125.
		decimal Amount = new decimal[]
		{
			Input.Amount,
			Input.Disb,
			Input.Tax1,
			Input.Tax2,
		}
		.Sum();

		Amount *= decimal.MinusOne; // Apply a Refund

		// Find a More Specific Kind
		if (Cache.ByIds[Input.PaymentType].FirstOrDefault() is PaymentType Type)
			Kind = new[] { Type.ReferenceCode, Type.Subject }.Distinct().WhereIsNotBlank().ToList().JoinDash();

		// A blank kind suppresses both the payment and the allocation packet.
		if (Include_ArPayment.IsEnabled() && Kind.IsNotBlank())
		{
			yield return new Frame<ArPaymentPacket>()
			{
				Original =
				{
					Status = Status,
					Id = Id,
					Kind = Kind,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Date = Input.Issued_At.WithTimeZone(TargetTimeZone.Value),
					Amount = Amount,
				},
			}
			.CreateIfValid();
		}

		if (Include_ArPaymentAllocation.IsEnabled() && Kind.IsNotBlank())
		{
			yield return new Frame<ArPaymentAllocationPacket>()
			{
				Original =
				{
					Status = Status,
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Amount = Amount,
					ArInvoice = { Id = GetInvoiceId(Input.MatterId, Input.BillNumber) },
					ArInvoicePayment = { Id = Id },
				},
			}
			.CreateIfValid();
		}
	}
}
