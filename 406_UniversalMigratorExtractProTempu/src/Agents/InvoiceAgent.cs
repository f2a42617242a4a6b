/*
 * Converts each legacy invoice into up to two output frames, each behind its own include switch.
 * The first is an AR invoice frame with the invoice's date, total and outstanding balance. The
 * second links that invoice to its contact. Payment amounts come from a cache keyed by invoice id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required PaymentCache_ByInvoiceId Payments { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        // Both frames use this string id, so the relation frame points at the invoice frame
        // emitted above.
        string id = $"{Input.Id}";
        if (Include_ArInvoice.IsEnabled())
        {
            // Outstanding is the invoice amount minus the sum of this invoice's cached payment
            // amounts. For example, an amount of 1000 with payments of 300 and 200 gives 500, and
            // with no payments the sum is 0.
            decimal payments = Payments.ByIds[Input.Id].Select(x => x.PaymentAmount).Sum();

            yield return new Frame<ArInvoicePacket>()
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = $"{Input.ReferenceCode}",
                    Issued =
                    {
                        At = Input.InvoiceDate
                    },
                    Outstanding =
                    {
                        Override = Input.InvoiceAmount - payments
                    },
                    Total =
                    {
                        Override = Input.InvoiceAmount
                    }
                }
            }.Create();
        }

        if (Include_ArInvoiceRelatedContact.IsEnabled())
        {
            string htmlThing1 = Input.Contact_Id;
            string entity = MigrationDbContextTables.ContactPacket;

            yield return new Frame<ArInvoiceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(id, Input.Contact_Id),
                    ArInvoice =
                    {
                        Id = id,
                    },
                    RelatedTo = PolymorphicIds.From(htmlThing1, entity)
                }
            }.CreateIfValid();
        }
    }
}
