/*
 * Lookup over InvoiceCache keyed by matter id and invoice id, where the matter id is slCompId,
 * LegalEntity and WorkType, so WorkType joins the key and CLIENT_KEY leaves it.
 */
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

using InvoiceKey = ((string slCompId, string LegalEntity, string WorkType) MatterId, long InvoiceId);

internal class InvoiceCache_ByMatterIdByInvoiceID : AsyncLookup<InvoiceKey, InvoiceDetail, InvoiceDetail>.FromQuery<InvoiceCache>
{
    protected override InvoiceKey GetId(InvoiceDetail Input) => (Input.MatterId, Input.Invoice_Id);
}
