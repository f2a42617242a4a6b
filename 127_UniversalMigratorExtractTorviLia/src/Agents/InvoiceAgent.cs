/*
 * Turns one legacy invoice row into migration packets: the invoice itself, a link from the invoice
 * to its matter, and, for each non-invoice transaction, a payment plus an allocation of that
 * payment to the invoice. All of the invoice's transactions come from a cache keyed by matter id
 * and invoice id. They are split into billing lines and other details, and the totals are derived
 * from them. Each packet kind is yielded only when its include switch is enabled, and the output
 * is produced lazily as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;


internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }
    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
    public required Include_ArPayment Include_ArPayment { protected get; init; }
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
    public required InvoiceCache_ByMatterIdByInvoiceID Cache { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        string InvoiceId = GetInvoiceId(Input.MatterId, Input.Invoice_Id);
        string MatterId = GetMatterId(Input.MatterId);

        // Materialized once so that both filters below read the same snapshot.
        var Cross = Cache.ByIds[(Input.MatterId, Input.Invoice_Id)].ToImmutableArray();
        // Details are every transaction not in the Invoice category, whatever its type. They feed
        // both the outstanding amount and the payment loop.
        var Details = Cross.Where(x => x.Category != TransactionCategory.Invoice).ToImmutableArray();

        if (Include_ArInvoice.IsEnabled())
        {
            var BilledDetails = Cross.Where(x => x.Type == TransactionType.Billing && x.Category == TransactionCategory.Invoice).ToImmutableArray();

            var TotalAmount = BilledDetails.Select(x => x.Amount ?? 0m).Sum();

            // Earliest dated billing line; falls back to the default value when no line has a
            // date.
            var IssuedDate = BilledDetails.Select(x => x.Date).SkipNulls().Order().FirstOrDefault();

            var DetailsAmount = Details.Sum(x => x.Amount ?? 0m);
            // Details are added with their stored sign, so billed 1000 plus a detail of -300 gives
            // 700 outstanding.
            var OutstandingAmount = TotalAmount + DetailsAmount;


            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Id = InvoiceId,
                    ReferenceCode = $"{Input.Invoice_Id}",
                    Issued = { At = IssuedDate.WithTimeZone(TargetTimeZone.Value)},
                    Outstanding = { Override = OutstandingAmount },
                    Total = { Override = TotalAmount },
                }
            }.Create();

        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = InvoiceId,
                    ArInvoice = { Id = InvoiceId },
                    RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                }
            }.CreateIfValid();
        }


        foreach (var Item in Details)
        {
            // The payment and its allocation share this id, and the allocation points back to the
            // payment through it.
            string ItemId = Frame.AggregateId($"{Item.Id.Item1}", $"{Item.Id.Item2}", Item.Id.Item3, Item.Id.Item4);

            decimal Amount = Item.Amount ?? 0;
            // Flips the stored sign, so a -300 detail becomes a 300 payment and allocation. A null
            // amount becomes 0.
            Amount *= -1;

            if (Include_ArPayment.IsEnabled())
            {
                yield return new Frame<ArPaymentPacket>
                {
                    Original =
                    {
                        Id = ItemId,
                        Kind = $"{Item.Type}",
                        DisplayOrder = Item.DisplayOrder,
                        ReferenceCode = $"{Item.Category}",
                        Amount = Amount
                    }
                }.Create();
            }

            if (Include_ArPaymentAllocation.IsEnabled())
            {
                yield return new Frame<ArPaymentAllocationPacket>
                {
                    Original =
                    {
                        Id = ItemId,
                        ReferenceCode = $"{Item.Category}",
                        Amount = Amount,
                        ArInvoice = {Id = InvoiceId},
                        ArInvoicePayment = {Id = ItemId },
                    }
                }.Create();
            }
        }

    }
}
