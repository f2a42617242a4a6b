/*
 * Records how much of one receivable payment is applied to one receivable invoice, with references
 * to both.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static System.MemberExpressionExtensions_Get;

namespace UniversalMigrator.Storage
{
	public class ArPaymentAllocationPacket : Packet
	{
		public ArPaymentPacketId ArInvoicePayment
		{ get; set; } = new()
			;
		public ArInvoicePacketId ArInvoice
		{ get; set; } = new()
			;
		public decimal Amount
		{ get; set; } = default;

		/// <summary>
		/// Valid only when the base check and both references pass; the amount is not checked, so a
		/// zero allocation still passes.
		/// </summary>
		public override bool IsValid()
		=> base.IsValid()
		&& ArInvoicePayment.IsValid()
		&& ArInvoice.IsValid()
		;
	}
}
