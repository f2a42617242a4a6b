/*
 * Turns activity records from the desktop API into time or fee activity packets for migration
 * storage. GetItemsAsync streams activity list items limited to a configured date range. For each
 * item, ConvertItemAsync applies the invoice filter that matches the item's timed or fee kind,
 * fetches the detail record by FeeGUID, and passes both records to ConvertItemsAsync, which yields
 * at most one framed packet. When no default API client is set, both entry points yield nothing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
    /// <summary>
    /// Agent whose input items are ActivityJson list records; the include settings below decide
    /// which of them become packets.
    /// </summary>
    internal class ActivityAgent : Agent<ActivityJson, Include_Any>
    {
        /// <summary>
        /// Invoice filter for timed activities, checked once on the list item's InvoiceItemGUID
        /// before the detail request and again on the mapped invoice id.
        /// </summary>
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }
        /// <summary>
        /// Invoice filter for untimed (fee) activities, used the same two ways as the timed filter.
        /// </summary>
        public required Include_FeeActivity Include_FeeActivity { protected get; init; }
        /// <summary>
        /// Supplies the date range set on the activity query in GetItemsAsync.
        /// </summary>
        public required Include_Activities_DateRange Include_Activities_DateRange { protected get; init; }
        public required FirmUserCache Users { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityJson Input, QueryExtractorInputContext InputContext)
        {
            // The filter runs before the detail request, so excluded items cost no API call. A
            // null detail result ends the method with nothing yielded. The final `is var` pattern
            // always matches; it only captures the converted sequence.
            if (ApiClients.DefaultClient is { } client
                && ((Input.Timed && Include_TimeActivity.Includes_Invoice(Input.InvoiceItemGUID))
                    || (!Input.Timed && Include_FeeActivity.Includes_Invoice(Input.InvoiceItemGUID)))
                && await client.Activity.GetAsync(Input.FeeGUID!).DefaultAwait() is { } Details && ConvertItemsAsync(Input, Details).DefaultAwait() is var converted)
            {
                await foreach (var item in converted)
                {
                    yield return item;
                }
            }
        }

        protected IAsyncEnumerable<object> ConvertItemsAsync(ActivityJson Input, ActivityDetailJson Details)
        {
            async IAsyncEnumerable<object> enumerate()
            {
                var Id = Input.FeeGUID ?? Guid.NewGuid().ToString();
                // The invoice comes from the detail record, not the list item, so it can differ
                // from the InvoiceItemGUID checked earlier.
                var InvoiceId = GetInvoiceId(Details.InvoiceGUID);
                var MatterId = GetMatterId(Input.MatterGUID);
                var StaffId = GetStaffId(Input.WorkDoneByStaffGUID);
                var TimeActivityTemplateId = Input.TaskCodeGUID ?? Guid.NewGuid().ToString();
                var Date = Input.TransactionDate;
                var TotalCharged = Input.TotalExTax;
                // Every billing mode except NotBillable counts as billable.
                var Billable = Input.BillingMode != BillingModes.NotBillable;
                var Status = Input.Deleted ? PacketStatus.Deleted : PacketStatus.Active;
                // Blank candidates are dropped before coalescing, so the record creator wins over
                // the fee creator when both are present.
                var UserId = new[] { GetStaffId(Input.CreatedByStaffId), GetStaffId(Input.FeesCreatedByStaffId) }.WhereIsNotBlank().Coalesce();
                // Both records are kept together as the packet's source content, so the raw data
                // can still be read after migration.
                var originalContent = Serialize(new RawContentJson() { Item = Input, Detail = Details });
                // The detail record's description takes precedence over the list item's.
                var Description = new[] { Details.BillingDescription, Input.BillingDescription }.WhereIsNotBlank().Coalesce();
                var originalIdentifier = Details.TransactionNumber ?? Guid.NewGuid().ToString();

                if (Input.Timed)
                {
                    // This second check uses the mapped invoice id, so an item can pass the
                    // earlier filter and still yield nothing here.
                    if (Include_TimeActivity.Includes_Invoice(InvoiceId))
                    {
                        // Hours become a TimeSpan through a double conversion. For example, 1.5
                        // hours gives 1 hour 30 minutes.
                        var Duration = TimeSpan.FromHours((double)Input.FeeHoursQuantity);
                        var HourlyRate = default(decimal);
                        // The zero guard avoids a DivideByZeroException and leaves the rate at 0.
                        // For example, a total of 300 over 1.5 hours gives a rate of 200.
                        if (Input.FeeHoursQuantity != decimal.Zero)
                        {
                            HourlyRate = TotalCharged / Input.FeeHoursQuantity;
                        }
                        // Total.Override carries the charged amount excluding tax directly, so the
                        // stored total does not depend on rate times duration.
                        yield return new Frame<TimeActivityPacket>
                        {
                            Original = new TimeActivityPacket
                            {
                                Status = Status,
                                Id = Id,
                                ReferenceCode = originalIdentifier,
                                Description = Description,
                                Date = Date,
                                Duration = Duration,
                                HourlyRate = HourlyRate,
                                IsBillable = Billable,
                                Total =
                                {
                                    Override = TotalCharged
                                },
                                Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                                ArInvoice =
                                {
                                    Id = InvoiceId,
                                },
                                TimeActivityTemplate =
                                {
                                    Id = TimeActivityTemplateId,
                                },
                                User =
                                {
                                    Id = StaffId
                                },
                                Created =
                                {
                                    By = UserId.FromUser(),
                                },
                            },
                            Source =
                            {
                                Content = originalContent
                            }
                        }.Create();
                    }
                }
                else
                {
                    // This is the fee-side counterpart of the timed invoice check.
                    if (Include_FeeActivity.Includes_Invoice(InvoiceId))
                    {
                        // For untimed activities the same FeeHoursQuantity field serves as the
                        // unit count. For example, 4 units totalling 100 give a rate of 25.
                        var Quantity = Input.FeeHoursQuantity;
                        var Rate = default(decimal);
                        if (Quantity != decimal.Zero)
                        {
                            Rate = TotalCharged / Quantity;
                        }
                        yield return new Frame<FeeActivityPacket>
                        {
                            Original = new FeeActivityPacket
                            {
                                Status = Status,
                                Id = Id,
                                ReferenceCode = originalIdentifier,
                                Description = Description,
                                Date = Date,
                                IsBillable = Billable,
                                Total =
                                {
                                    Override = TotalCharged
                                },
                                Unit =
                                {
                                    Rate = Rate,
                                    Count = Quantity,
                                },
                                Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                                ArInvoice =
                                {
                                    Id = InvoiceId,
                                },
                                FeeActivityTemplate =
                                {
                                    Id = TimeActivityTemplateId,
                                },
                                User =
                                {
                                    Id = StaffId
                                },
                                Created =
                                {
                                    By = UserId.FromUser(),
                                },
                            },
                            Source =
                            {
                                Content = originalContent,
                            }
                        }.Create();
                    }
                }
            }
            // ConvertItemsAsync itself is not an iterator, so none of the work above runs until
            // the caller enumerates the returned sequence.
            return enumerate();
        }

        /// <summary>
        /// Copies the client's default query with `with`, setting the date range and the request
        /// concurrency, then streams its items while honouring Token.
        /// </summary>
        protected override async IAsyncEnumerable<ActivityJson> GetItemsAsync(CancellationToken Token)
        {
            // Without a default client the sequence is empty rather than failing.
            if (ApiClients.DefaultClient is { } client)
            {
                var query = client.Activity.GetQuery() with
                {
                    Range = Include_Activities_DateRange.DateRange_Computed(),
                    Threads = AgentConcurrency.WebRequests,
                };
                await foreach (var item in query.AsItems(Token).DefaultAwait())
                {
                    yield return item;
                }
            }
        }
    }
}
