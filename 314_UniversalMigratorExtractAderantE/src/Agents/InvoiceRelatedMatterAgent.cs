/*
 * Turns each cached invoice-to-matter link into one invoice related-entity packet frame, gated by
 * the related-matter include switch. The matching cache supplies the items, and conversion yields
 * nothing while the switch is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PolymorphicIds;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

class InvoiceRelatedMatterAgent : Agent<InvoiceRelatedMatter, Include_Any>
{
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoiceRelatedMatterCache Cache { protected get; init; }

    /// <summary>
    /// The cache is returned as the whole input sequence, so every cached link reaches conversion
    /// without any further lookup.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceRelatedMatter> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceRelatedMatter Input, QueryExtractorInputContext InputContext)
    {
        // A disabled switch ends the iterator early, so no frame is emitted for this link.
        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // The three Ids are turned into strings because the aggregate Id, the invoice
            // reference and the polymorphic target all take string keys.
            var iId = $"{Input.Id}";
            var mId = $"{Input.Matter_Id}";
            var invId = $"{Input.Invoice_Id}";

            // The matter table is used both to derive the packet Id from the link Id and to build
            // the RelatedTo reference from the matter Id.
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(iId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = invId },
                    RelatedTo = From(mId, MigrationDbContextTables.MatterPacket)
                }
            }.Create();
        }
    }
}
