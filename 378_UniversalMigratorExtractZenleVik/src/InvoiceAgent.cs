/*
 * Streams invoices from an API query and converts each one into up to two packets, each gated by
 * its own include option. The first is an AR invoice carrying its dates and amounts, and the
 * second links that invoice to its matter. Amounts are parsed from the source values, and the
 * outstanding balance is the total minus the amount paid. Both packets share the invoice's id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.ZenleVik.Agents;
namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required InvoiceApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        var resource_id = GetInvoiceId(Input.Id);

        if (Include_ArInvoice.IsEnabled())
        {
            // An amount that yields no decimal value counts as 0.
            var total = Input.Total_Amount.Parse().AsDecimal().TryGetValue(default(decimal?)) ?? 0;
            // Despite its name, this holds the amount paid; the balance itself is computed where
            // the frame sets Outstanding.
            var outstanding = Input.Paid_Amount.Parse().AsDecimal().TryGetValue(default(decimal?)) ?? 0;

            // A paid invoice is treated as fully paid, so the outstanding override becomes 0
            // whatever Paid_Amount holds.
            if (Input.Status == InvoiceJsonStatus.Paid)
                outstanding = total;

            // Draft invoices are still emitted but marked deleted; every other status is normal.
            var status = Input.Status switch
            {
                InvoiceJsonStatus.Draft => PacketStatus.Deleted,
                _ => PacketStatus.Normal
            };

            yield return new Frame<ArInvoicePacket>()
            {
                Original =
                {
                    Status = status,
                    Id = resource_id,
                    ReferenceCode = Input.Invoice_Number ?? "",
                    Due = { At = Input.Due_Date },
                    Issued = { At = Input.Invoice_Date },
                    Outstanding = { Override = total - outstanding },
                    Total = { Override = total }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // Case may be null, in which case GetMatterId receives a null id.
            var matter_id = GetMatterId(Input.Case?.Id);
            var matter_table = MigrationDbContextTables.MatterPacket;
            yield return new Frame<ArInvoiceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = resource_id,
                    ArInvoice = { Id = resource_id },
                    RelatedTo = PolymorphicIds.From(matter_id, matter_table)
                }
            }.CreateIfValid();
        }

  }

    /// <summary>
    /// The query object itself serves as the async sequence of invoices.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    => Cache;
}
