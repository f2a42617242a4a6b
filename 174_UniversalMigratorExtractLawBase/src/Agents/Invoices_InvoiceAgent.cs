/*
 * Turns each legacy invoice row into as many as two packets, each gated by its own include flag.
 * One is the AR invoice itself, and the other links that invoice to its matter. Both use the same
 * invoice source id, so the two packets stay keyed to each other.
 */
namespace UniversalMigrator.Extract.LawBase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOptions;


internal class Invoices_InvoiceAgent : Agent
<
    Invoices_Invoice,
    Include_Any
>
{
    public required Include_ArInvoice             Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }


    protected override async IAsyncEnumerable<object>
    ConvertItemAsync
    (
        Invoices_Invoice        Input,
        QueryExtractorInputContext InputContext
    )
    {
        var invoiceSrcId = InvoiceSourceId(Input.Id);
        var matterSrcId  = MatterSourceId(Input.Page0_Serial);

        if (FlagOptions.IsEnabled(Include_ArInvoice))
        {
            var fr = new Frame<ArInvoicePacket>();
            fr.Original.Id                 = invoiceSrcId;
            // The display number is parsed as a long for ordering, and TryGetValue supplies the
            // result whether or not the parse succeeds.
            fr.Original.DisplayOrder       = Input.Display_Number.Parse().AsLong().TryGetValue();
            // A null display number falls back to the literal text "Display_Number" (the property
            // name), so the reference code is never null.
            fr.Original.ReferenceCode      = Input.Display_Number ?? nameof(Input.Display_Number);
            fr.Original.Due.At             = Input.Due_At;
            fr.Original.Outstanding.Override = Input.Outstanding;
            fr.Original.Total.Override     = Input.Total;
            fr.Original.Created.At         = Input.Created_At;

            yield return fr.Create();
        }

        if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter))
        {
            var fr = new Frame<ArInvoiceRelatedEntityPacket>();
            // The link packet reuses the invoice id as its own id, which gives one matter link per
            // invoice.
            fr.Original.Id                 = invoiceSrcId;
            fr.Original.ArInvoice.Id       = invoiceSrcId;
            fr.Original.RelatedTo          = PolymorphicIds.From(matterSrcId, MigrationDbContextTables.MatterPacket);

            yield return fr.Create();
        }
    }
}
