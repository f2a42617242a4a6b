/*
 * Turns each legacy invoice row into up to two packets, each gated by its own include setting: an
 * invoice record, then a link from that invoice to its matter. Both packets reuse the invoice's
 * Id, so the link points at the invoice record built here.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        string Id = Input.Id;
        string MatterId = Input.MatterId;

        if (Include_ArInvoice.IsEnabled())
        {
            // Outstanding is computed rather than read: Total minus TotalPaid, so a 500 total with
            // 200 paid gives 300. ReferenceCode feeds DisplayOrder directly and ReferenceCode as a
            // formatted string. The invoice date is used as both the due time and the created
            // time.
            Frame<ArInvoicePacket> Packet = new Frame<ArInvoicePacket>()
            {
                Original =
                {
                    Id = Id,
                    DisplayOrder = Input.ReferenceCode,
                    ReferenceCode = $"{Input.ReferenceCode}",
                    Due = { At = Input.Date },
                    Outstanding = { Override = Input.Total - Input.TotalPaid },
                    Total = { Override = Input.Total },
                    Created = { At = Input.Date }
                }
            }.Create();

            yield return Packet;
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // The relation uses the invoice Id as its own Id and as its invoice reference.
            // RelatedTo points at the matter through the matter packet table.
            Frame<ArInvoiceRelatedEntityPacket> Packet = new Frame<ArInvoiceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Id,
                    ArInvoice = { Id = Id },
                    RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                }
            }.Create();

            yield return Packet;
        }
    }
}
