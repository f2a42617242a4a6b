/*
 * Turns each invoice record into migration packets: an AR invoice packet and a packet tying that
 * invoice to its matter, each produced only when its include flag is enabled. GetItemsAsync
 * streams records straight from the injected query, and ConvertItemAsync yields zero, one or two
 * packets per record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required InvoiceApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        InvoiceJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        var id = $"{Input.Id}";
        // Interpolation turns a missing project into an empty string rather than null.
        var projectId = $"{Input.Project?.Id}";

        if (FlagOptions.IsEnabled(Include_ArInvoice))
        {
            // Order sets precedence: a deleted or voided invoice is Hidden even if unfinalized, an
            // unfinalized one is Draft, and any other is Active.
            var status = PacketStatus.Active;
            if (!Input.IsFinalized) status = PacketStatus.Draft;
            if (Input.IsDeleted || Input.IsVoided) status = PacketStatus.Hidden;

            // A missing due date falls back to the invoice date.
            var invoice = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = status,

                    Id = id,
                    DisplayOrder = Input.InvoiceNumber,
                    ReferenceCode = $"{Input.InvoiceNumber}",

                    Issued = { At = Input.InvoiceDate },
                    Due = { At = Input.DueDate ?? Input.InvoiceDate },

                    Outstanding = { Override = Input.OutstandingBalance },
                    Total = { Override = Input.TotalBalance },

                    Created =
                    {
                        At = Input.CreatedDate,
                        By = PolymorphicIds.FromUser($"{Input.CreatedByUser?.Id}")
                    },
                    Updated =
                    {
                        At = Input.LastUpdatedDate
                    }
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.Create();

            yield return invoice;
        }

        if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter))
        {
            // The invoice id serves as both this packet's own id and its invoice reference, so
            // there is one matter link per invoice.
            var relatedToMatter = new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    ArInvoice = { Id = id },
                    RelatedTo = PolymorphicIds.From(projectId, MigrationDbContextTables.MatterPacket),
                }
            }.CreateIfValid();

            yield return relatedToMatter;
        }
    }

    /// <summary>
    /// The query object is itself the async sequence, so no filtering happens here.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
