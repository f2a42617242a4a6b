/*
 * Turns each cached invoice-to-contact link into one invoice related-entity packet frame, and only
 * does so while the related-contact include switch is enabled. Items come straight from the
 * injected cache, and conversion yields nothing when the switch is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PolymorphicIds;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

class InvoiceRelatedContactAgent : Agent<InvoiceRelatedContact, Include_Any>
{
    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
    public required InvoiceRelatedContactCache Cache { protected get; init; }

    /// <summary>
    /// The cache is itself the async source sequence, so no query runs here and every cached link
    /// is handed to conversion.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceRelatedContact> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceRelatedContact Input, QueryExtractorInputContext InputContext)
    {
        // When disabled, the iterator finishes without yielding, so this link produces no frame at
        // all.
        if (Include_ArInvoiceRelatedContact.IsEnabled())
        {
            var iId = $"{Input.Id}";
            var cId = $"{Input.Contact_Id}";
            var invId = $"{Input.Invoice_Id}";

            // The packet Id comes from the link's own Id combined with the contact table, while
            // RelatedTo refers to the contact through its Id string.
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(iId, MigrationDbContextTables.ContactPacket),
                    ArInvoice = { Id = invId },
                    RelatedTo = PolymorphicIds.FromContact(cId)
                }
            }.Create();
        }
    }
}
