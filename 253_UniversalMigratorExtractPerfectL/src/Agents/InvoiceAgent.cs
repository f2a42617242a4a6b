/*
 * Turns each legacy invoice into up to two output frames, each gated by its own include setting.
 * One is an invoice packet whose total and outstanding amounts come from a balance cache. The
 * other links that invoice to its matter. Both use one aggregate id derived from the invoice id,
 * so the link targets the invoice the first frame creates.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

internal class InvoiceAgent : Agent<Legacy.Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoiceBalanceCache Balances { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync (Legacy.Invoice Input, QueryExtractorInputContext InputContext)
    {
        var aggregateId = Frame.AggregateId([Input.Id]);
        if (Include_ArInvoice.IsEnabled())
        {
            var totalPrice = 0.0m;
            var outstandingBalance = 0.0m;
            // Invoices missing from the cache are still emitted, with a zero total and a zero
            // outstanding balance.
            if (Balances.ById.TryGetValue(Input.Id, out var balance))
            {
                (totalPrice, outstandingBalance) = (balance.Total, balance.Outstanding);
            }

            // The due date is set to the creation timestamp, because no separate due date is read
            // from the input.
            yield return new Frame<ArInvoicePacket>
            {
                Original = new()
                {
                    Id = aggregateId,
                    ReferenceCode = Input.DisplayNumber,
                    Due = { At = Input.Created_At },
                    Outstanding = { Override = outstandingBalance },
                    Total = { Override = totalPrice },
                    Created = { At = Input.Created_At }
                }}.Create();
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // The matter is found from the client and matter code pair, then tagged with the
            // matter table as the link's target.
            var matterId = GetMatterId(Input.ClientCode, Input.MatterCode);
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original = new()
                {
                    Id = aggregateId,
                    ArInvoice = { Id = aggregateId },
                    RelatedTo = matterId.From(MigrationDbContextTables.MatterPacket)
                }
            }.Create();
        }
    }
}
