/*
 * Looks up InvoiceCache's invoices by the MatterId and BillNumber pair, so (12, "A1") and (12,
 * "A2") are separate keys.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class InvoiceCache_ByMatterIdByBillNumber : AsyncLookup<(long? MatterId, string BillNumber), Invoice, Invoice>.FromQuery<InvoiceCache>
{
	protected override (long? MatterId, string BillNumber) GetId(Invoice Input) => (Input.MatterId, Input.BillNumber);
}
