/*
 * Looks up InvoiceCache's invoices by LinkedId; invoices with no LinkedId share the null key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class InvoiceCache_ByLinkedId : AsyncLookup<long?, Invoice, Invoice>.FromQuery<InvoiceCache>
{
	protected override long? GetId(Invoice Input) => Input.LinkedId;
}
