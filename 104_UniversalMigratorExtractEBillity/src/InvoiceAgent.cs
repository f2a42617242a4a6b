/*
 * Turns each invoice CSV row into an AR invoice packet and up to two link packets, one to the
 * client contact and one to the project matter, each gated by its own include switch.
 * GetItemsAsync supplies the rows from Cache, and ConvertItemAsync yields each row's packets
 * lazily.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EBillity.Agents;

internal class InvoiceAgent : Agent<InvoiceCsv, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoiceCsvQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceCsv Input, QueryExtractorInputContext InputContext)
    {
        // The invoice id as a string is shared by the invoice packet, each link's ArInvoice
        // reference and the link ids, so they all match.
        var id = $"{Input.Invoice_Id}";
        if (Include_ArInvoice.IsEnabled())
        {
            // Outstanding is the total minus the amount paid, with a missing Paid counted as zero:
            // a total of 500 with Paid null gives 500.
            var ali = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.InvoiceNo.Coalesce(),
                    Description = Input.InvoiceDescription.Coalesce(),
                    Due = { At = Input.InvoiceDueDate },
                    Issued = { At = Input.InvoiceDate },
                    Outstanding = { Override = Input.TotalInvoiceAmount - Input.Paid.GetValueOrDefault() },
                    Total = { Override = Input.TotalInvoiceAmount },
                    Created = { At = Input.InsertedDate },
                    Updated = { At = Input.UpdatedDate },
                },
                Source = { Content = Serialize(Input) },
            }.Create();
            yield return ali;
        }

        // Both id lookups run for every row, even when a switch is off, because the tuples are
        // built before isEnabled is checked.
        foreach (var (isEnabled, sourceId, targetType) in new
                 []
                 {
                     (Include_ArInvoiceRelatedContact.IsEnabled(), GetClientId(Input.Client_Id.ZeroIsNull()), MigrationDbContextTables.ContactPacket),
                     (Include_ArInvoiceRelatedMatter.IsEnabled(), GetMatterId(Input.Project_Id.ZeroIsNull()), MigrationDbContextTables.MatterPacket),
                 })
        {
            if (isEnabled)
            {
                // The link id joins the invoice id with the target table, so the contact link and
                // the matter link for one invoice get distinct ids.
                var add = new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, targetType),
                        ArInvoice = { Id = id },
                        RelatedTo = PolymorphicIds.From(sourceId, targetType),
                    },
                }.CreateIfValid();

                yield return add;
            }
        }
    }

    protected override IAsyncEnumerable<InvoiceCsv> GetItemsAsync(CancellationToken Token)
    {
        // The query object itself is returned as the sequence, so it is read only when the caller
        // enumerates it.
        return Cache;
    }
}
