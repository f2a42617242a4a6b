/*
 * Turns each cached CosmoLex invoice into up to two packets: an AR invoice, and a link from that
 * invoice to its matter. Items are read straight from the invoice cache. Each packet has its own
 * include flag, so an invoice yields nothing when both flags are disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoiceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        // Missing ids become empty strings, and the same id keys both the invoice packet and the
        // link packet.
        var id = Input.Id ?? "";
        var matterId = Input.MatterId ?? "";

        if (this.Include_ArInvoice.IsEnabled())
        {
            var amount = Input.InvoiceAmount;
            var balance = Input.InvoiceBalance;
            var invoiceNumber = Input.InvoiceNumber ?? "";
            var dueDate = Input.DueDate;
            var description = Input.Description ?? "";
            var invoiceDate = Input.InvoiceDate;

            // The amount and balance are set as overrides on Total and Outstanding, while the due
            // and invoice dates are copied as given.
            yield return new Frame<ArInvoicePacket>()
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = invoiceNumber,
                    Description = description,
                    Due = { At = dueDate },
                    Outstanding = { Override = balance },
                    Total = { Override = amount },
                    Created = { At = invoiceDate },
                },
            }.Create();
        }

        if (this.Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // This packet goes through CreateIfValid instead of Create, so its validity decides
            // whether the matter link is produced.
            yield return new Frame<ArInvoiceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    ArInvoice = { Id = id },
                    RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                },
            }
            .CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache is enumerated directly as the item source, and the token is not passed on to
        // it.
        return this.Cache;
    }
}
