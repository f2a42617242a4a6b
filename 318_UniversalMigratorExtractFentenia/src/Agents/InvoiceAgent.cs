/*
 * Turns each legacy invoice into up to two output packets: a receivable invoice with its billed
 * total and outstanding balance, then a link from that invoice to its matter. Each packet is built
 * only when its include switch is enabled. Both packets use the legacy invoice id as text. Because
 * they are yielded in that order, a consumer always meets an invoice before its link.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

/// <summary>
/// Emits one receivable invoice per legacy invoice, with its billed total and outstanding balance,
/// and its link to the matter it bills.
/// </summary>
internal class InvoiceAgent : Agent<Legacy.Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Invoice Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        if (Include_ArInvoice.IsEnabled())
        {
            Frame<ArInvoicePacket> Invoice = new();

            Invoice.Original.Id = Id;
            Invoice.Original.ReferenceCode = Input.Display_Number;
            Invoice.Original.Description = Input.Description ?? "";
            // The invoice date is a local value that is given the target zone. The created and
            // updated times below are UTC values that are converted into that zone instead.
            Invoice.Original.Issued.At = Input.InvoiceDate_Local.WithTimeZone(TargetTimeZone.Value);
            Invoice.Original.Total.Override = Input.Billed;
            Invoice.Original.Outstanding.Override = Input.Outstanding;
            Invoice.Original.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value);
            Invoice.Original.Created.By = PolymorphicIds.FromUser($"{Input.Created_By}");
            Invoice.Original.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value);

            yield return Invoice.Create();
        }

        // An invoice of no matter gives no link.
        if (Include_ArInvoiceRelatedMatter.IsEnabled() && Input.MatterId is { } MatterId)
        {
            Frame<ArInvoiceRelatedEntityPacket> Related = new();

            // The link's own id and the invoice id it points to are both the legacy invoice id, so
            // an invoice yields at most one link.
            Related.Original.Id = Id;
            Related.Original.ArInvoice.Id = Id;
            Related.Original.RelatedTo = PolymorphicIds.From($"{MatterId}", MigrationDbContextTables.MatterPacket);

            yield return Related.CreateIfValid();
        }
    }
}
