/*
 * Turns each invoice record enumerated from the cache into up to two packets: an invoice packet
 * carrying status, dates, amounts and the serialized source, and a link packet tying that invoice
 * to the matter named by its prospect relationship. Each packet is yielded only when its include
 * option reports enabled. Both packets reuse the one id taken from the input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required InvoiceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        var id = GetId(Input);

        if (Include_ArInvoice.IsEnabled(false))
        {
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = Input.Attributes?.Status switch
                    {
                        InvoiceJsonStatus.Closed => PacketStatus.Closed,
                        _ => PacketStatus.Open
                    },
                    Id = id,
                    ReferenceCode = $"{Input.Attributes?.Number}",
                    Description = Input.Attributes?.Note ?? "[None]",
                    Due = { At = Input.Attributes?.Due_At },
                    Issued = { At = Input.Attributes?.Invoiced_At },
                    Outstanding = { Override = (Input.Attributes?.Outstanding_Amount_Cents ?? 0) / 100.0M },
                    Total = { Override = (Input.Attributes?.Amount_Cents ?? 0) / 100.0M },
                },
                Source = 
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUri(Input)
                }
            }.WithMeta(Input).Create();
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
        {
            // The prospect's id serves as the matter id for the link target.
            var relatedToId = GetId(Input.Relationships?.Prospect);

            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    ArInvoice = { Id = id },
                    RelatedTo = PolymorphicIds.From(relatedToId, MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself is the item source, so items come from enumerating it.
        return Cache;
    }
}
