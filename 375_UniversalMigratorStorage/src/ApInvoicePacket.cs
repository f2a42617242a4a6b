/*
 * Payable-side invoice record: the shared invoice fields plus a vendor contact reference that
 * starts empty.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using static PrivateHelpers_PartitionsV1;

namespace UniversalMigrator.Storage
{
	public class ApInvoicePacket : InvoicePacketBase
	{
		public ContactPacketId VendorContact
		{ get; set; } = new()
			;
	}
}
