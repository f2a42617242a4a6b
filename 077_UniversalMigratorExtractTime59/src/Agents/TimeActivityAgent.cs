/*
 * Expands each cached time activity into one frame per invoice it was billed on, so a single
 * activity can yield several packets. Invoice ids come from invoice items indexed by activity id,
 * and an activity with none is routed to an unassigned invoice. The total falls back to the
 * matter's rate when no override is set, and the invoice include filter decides which frames are
 * emitted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Time59.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Time59.Agents
{
    class TimeActivityAgent : Agent<TimeActivity, Include_Any>
    {
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }

        public required TimeActivityCsvQuery Cache { protected get; init; }
        public required InvoiceItemCache_ByTimeActivityId LineItems { protected get; init; }
        public required MatterCsvCache Matters { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivity Input, QueryExtractorInputContext InputContext)
        {
            string TimeActivityId = $"{Input.Id}";

            List<string> LineItemIds = new List<string>();
            // Blank invoice ids are dropped, so items without an invoice produce no frames of
            // their own.
            LineItemIds.Add(
                LineItems.ByIds[Input.Id]
                .Select(x => $"{x.InvoiceId}")
                .WhereIsNotBlank()
            );

            decimal LineItemTotal = Input.Total_Override;

            if (LineItemIds.IsEmpty())
            {
                // Without this entry the loop below would yield nothing for an unbilled activity.
                LineItemIds.Add(new UnassignedInvoice());
            }

            // With Total_Override 0 and a matter rate of 250 the total becomes 250. An override of
            // 120 stays 120, and an unknown matter leaves 0.
            if (Matters.ById.TryGetValue(Input.MatterId, out var Matter) && LineItemTotal == 0)
            {
                LineItemTotal = Matter.Rate;
            }

            foreach (string LineItemId in LineItemIds)
            {
                if (Include_TimeActivity.Includes_Invoice(LineItemId))
                {
                    // The id combines the activity id and the invoice id, so the same activity on
                    // two invoices yields two distinct packet ids.
                    yield return new Frame<TimeActivityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId([TimeActivityId, LineItemId]),
                            Description = Input.Description,
                            Date = Input.Date,
                            Duration = Input.Duration,
                            Total =
                            {
                                Override = LineItemTotal
                            },
                            Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                            ArInvoice = { Id = LineItemId },
                            User = { Id = $"{Input.UserId}" },
                        },
                        Source = { Content = Serialize(Input) }
                    }.Create();
                }
            }
        }

        /// <summary>
        /// The cached query is returned directly as the activity sequence, and the token is unused.
        /// </summary>
        protected override IAsyncEnumerable<TimeActivity> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
