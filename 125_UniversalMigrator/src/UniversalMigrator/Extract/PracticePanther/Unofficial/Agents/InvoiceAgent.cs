/*
 * Extracts invoices from the invoice list cache into accounts-receivable invoice packets and,
 * separately, into links that tie each invoice to its matter. GetItemsAsync passes every cached
 * invoice through unfiltered. ConvertItemAsync then yields zero, one or two packets per invoice,
 * depending on which of the two include toggles is enabled, and both packets use the invoice guid
 * as their id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents
{
    internal class InvoiceAgent
    : Agent<InvoiceListJson, Include_Any>
    {
        public required Include_ArInvoice Include_ArInvoice { protected get; init; }
        public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
        public required InvoiceListApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(InvoiceListJson Input,
            QueryExtractorInputContext InputContext)
        {
            string? GuidId = Input.Guid;
            // The matter id is needed only for the related-entity packet, but it is resolved up
            // front for every invoice.
            string MatterId = Input.Project?.Guid ?? new CommonTerminator();

            // The two toggles are checked independently, so disabling the invoice packet still
            // allows the matter link to be emitted.
            if (Include_ArInvoice.IsEnabled())
            {
                // The amount due and the total are set as overrides, and Source keeps the
                // serialized invoice.
                Frame<ArInvoicePacket> ArInvoicePacket = new()
                {
                    Original =
                    {
                        Id = GuidId!,
                        ReferenceCode = Input.Name,
                        Due =
                        {
                            At = Input.DueDate,
                        },
                        Outstanding =
                        {
                            Override = Input.AmountDue,
                        },
                        Total =
                        {
                            Override = Input.Total,
                        },
                        Created =
                        {
                            At = Input.CreatedDate,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                };

                yield return ArInvoicePacket.Create();
            }

            if (Include_ArInvoiceRelatedMatter.IsEnabled())
            {
                // The link's own id and the invoice reference share the invoice guid, and
                // RelatedTo points at the matter table.
                Frame<ArInvoiceRelatedEntityPacket> ArInvoiceRelatedEntityPacket = new()
                {
                    Original =
                    {
                        Id = GuidId!,
                        ArInvoice =
                        {
                            Id = GuidId!,
                        },
                        RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    },
                };

                yield return ArInvoiceRelatedEntityPacket.Create();
            }
        }

        /// <summary>
        /// No filtering happens here; the include toggles take effect only in ConvertItemAsync.
        /// </summary>
        protected override IAsyncEnumerable<InvoiceListJson> GetItemsAsync(CancellationToken Token)
            => Cache;
    }
}
