/*
 * Turns each invoice from the Lawcus invoice query into a receivable-invoice record plus link
 * records to its client contact and its matter. Invoices whose status is fully paid are skipped.
 * GetItemsAsync hands the injected query back as the item stream. ConvertItemAsync yields up to
 * three frames per invoice, one for each include switch that is enabled. Each link record carries
 * the invoice id so it ties back to the invoice frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class InvoiceAgent
    : Agent<
        InvoiceJson,
        Include_Any
    >
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoiceApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        InvoiceJson Input,
        QueryExtractorInputContext InputContext)
    {
        // A null id becomes an empty string, so the invoice and link ids below can still be
        // formed.
        var id = Input.Id ?? "";

        // A fully paid invoice yields nothing at all, not even its contact or matter links.
        if (Input.Status is not InvoiceJsonStatus.FullyPaid)
        {
            if (Include_ArInvoice.IsEnabled())
            {
                var frame = new Frame<ArInvoicePacket>();
                frame.Original.Id = id;

                frame.Original.ReferenceCode = Input.Number.Coalesce();
                frame.Original.Issued.At = Input.Issue_Date;
                frame.Original.Due.At = Input.Due_Date;
                // Missing amounts fall back to the type's default value instead of being left
                // unset.
                frame.Original.Outstanding.Override = Input.Amount_Due ?? default;
                frame.Original.Total.Override = Input.Total ?? default;
                frame.Original.Created.At = Input.Issue_Date;
                frame.Source.Content = Serialize(Input);

                yield return frame.Create();
            }

            (bool Include, string Id, string Name)[] arInvoiceRelatedEntities =
                [
                    (Include_ArInvoiceRelatedContact.IsEnabled(), $"{Input.Client_Id}", MigrationDbContextTables.ContactPacket),
                    (Include_ArInvoiceRelatedMatter.IsEnabled(), $"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
                ];

            // The interpolated ids turn a null Client_Id or Matter_Id into an empty string rather
            // than null.
            foreach (var arInvoiceRelatedEntity in arInvoiceRelatedEntities)
            {
                if (!arInvoiceRelatedEntity.Include)
                {
                    continue;
                }

                var frame = new Frame<ArInvoiceRelatedEntityPacket>();
                // The link id combines the invoice id with the target table name, so the contact
                // link and the matter link for one invoice get distinct ids.
                frame.Original.Id = Frame.AggregateId(id, arInvoiceRelatedEntity.Name);
                frame.Original.ArInvoice.Id = id;
                frame.Original.RelatedTo = PolymorphicIds.From(arInvoiceRelatedEntity.Id, arInvoiceRelatedEntity.Name);

                yield return frame.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
