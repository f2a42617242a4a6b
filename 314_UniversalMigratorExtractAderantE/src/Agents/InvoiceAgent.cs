/*
 * Turns each invoiced entry from the invoice cache into one accounts-receivable invoice packet
 * when that include option is enabled, taking the outstanding amount from the invoice's cached
 * transactions and the total from the invoice itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required InvoiceCache Invoices { protected get; init; }
    public required InvoiceTransactionCache_ByInvoiceId InvoiceTransactions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        // When this include option is off, nothing is yielded for the invoice.
        if (Include_ArInvoice.IsEnabled(false))
        {
            var Id = $"{Input.Id}";
            var Total = Input.Total;
            // Outstanding is the sum of the transaction totals stored under this invoice id; for
            // example, transactions of 100 and -40 give 60.
            var Outstanding = InvoiceTransactions.ByIds[Input.Id].Select(x => x.Total).Sum();

            yield return new ArInvoicePacket().With(x =>
            {
                x.Id = Id;
                x.ReferenceCode = $"{Input.Final_ReferenceCode}";
                x.Outstanding.Override = Outstanding;
                x.Total.Override = Total;
                x.Created.At = Input.Created_At;
                x.Updated.At = Input.Updated_At;
                x.Updated.By = PolymorphicIds.FromUser($"{Input.Updated_By}");
            }).Create();
        }
    }

    protected override IAsyncEnumerable<Invoice> GetItemsAsync(CancellationToken Token)
    {
        // Only cached invoices whose IsInvoiced flag is set reach conversion.
        return Invoices.SafeValues.Where(x => x.IsInvoiced).ToAsyncEnumerable();
    }
}
