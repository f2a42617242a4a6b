/*
 * Records how much of one payable payment is applied to one payable invoice, with references to
 * both.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static System.MemberExpressionExtensions_Get;

namespace UniversalMigrator.Storage
{
	public class ApPaymentAllocationPacket : Packet
	{
		public ApPaymentPacketId ApInvoicePayment
		{ get; set; } = new()
			;
		public ApInvoicePacketId ApInvoice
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
		&& ApInvoicePayment.IsValid()
		&& ApInvoice.IsValid()
		;
	}
}
