/*
 * Links one receivable invoice to a record of any packet type. It is valid only when the base
 * check, the invoice reference and the link target all pass.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static PrivateHelpers_PartitionsV1;

namespace UniversalMigrator.Storage
{
	public class ArInvoiceRelatedEntityPacket : Packet
	{
		public override bool IsValid()
		=> base.IsValid()
		&& ArInvoice.IsValid()
		&& RelatedTo.IsValid()
		;
		public ArInvoicePacketId ArInvoice
		{ get; set; } = new()
			;

		public PolymorphicId RelatedTo
		{ get; set; } = new()
			;
	}
}
