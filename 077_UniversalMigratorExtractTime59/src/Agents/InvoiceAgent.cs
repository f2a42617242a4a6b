/*
 * Turns each invoice from the invoice CSV query into up to two migration packets, each emitted
 * only when its include switch is enabled. The first is an AR invoice packet and the second links
 * the invoice to its contact. GetItemsAsync hands the query to the agent base class, which feeds
 * each item to ConvertItemAsync. The outstanding amount comes from the payment allocation cache
 * keyed by invoice id. When both switches are on, the invoice packet is yielded before the contact
 * link.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Extract.Time59.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Time59.Agents
{
    internal class InvoiceAgent : Agent<Invoice, Include_Any>
    {
        public required UniversalMigrator.Agents.Include_ArInvoice Include_ArInvoice { protected get; init; }
        public required UniversalMigrator.Agents.Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

        public required InvoiceCsvQuery Cache { protected get; init; }
        public required PaymentAllocationCache_ByInvoiceId PaymentAllocations { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
        {
            var InvoiceId = $"{Input.Id}";

            if (Include_ArInvoice.IsEnabled())
            {
                // Net paid sums applied minus refunded over this invoice's allocations; for
                // example, 60 applied with 10 refunded plus 20 applied with none gives 70.
                var Paid = PaymentAllocations.ByIds[Input.Id].Select(x => new { x, Amount_Net = x.Amount_Applied - x.Amount_Refund }).Sum(x => x.Amount_Net);

                // A total of 100 with 70 paid leaves 30 outstanding; overpayment yields a negative
                // value, passed on as is.
                var Outstanding = Input.Total - Paid;

                yield return new Frame<ArInvoicePacket>()
                {
                    Original =
                    {
                        Id = InvoiceId,

                        ReferenceCode = Input.ReferenceCode,

                        Subject = Input.Subject,
                        Description = Input.Description,

                        Due = { At = Input.Date_Due },
                        Issued = { At = Input.Date_Till },

                        Outstanding = { Override = Outstanding },

                        Total = { Override = Input.Total },
                    },

                    Source = { Content = Serialize(Input) },
                }.Create();
            }

            if (Include_ArInvoiceRelatedContact.IsEnabled())
            {
                var RelatedToId = $"{Input.ContactId}";
                var RelatedToTableName = MigrationDbContextTables.ContactPacket;

                // The link reuses the invoice id as its own id and points at the contact table, so
                // each invoice yields at most one contact link.
                yield return new Frame<ArInvoiceRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = InvoiceId,

                        ArInvoice = { Id = InvoiceId },

                        RelatedTo = PolymorphicIds.From(RelatedToId, RelatedToTableName),
                    },
                }.Create();
            }
        }

        protected override IAsyncEnumerable<Invoice> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
