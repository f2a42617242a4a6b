/*
 * Turns each payment record served by the payment cache into output packets for the migration. It
 * produces one accounts-receivable payment packet, then one allocation packet per invoice entry,
 * with each kind switched on or off by its own include setting. Both kinds share the payment id,
 * so allocations link back to the payment yielded just before them.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class InvoicePaymentAgent : Agent<PaymentJson, Include_Any>
{
    /// <summary>
    /// When disabled, no payment packet is yielded, but allocations can still be produced and still
    /// reference the payment id.
    /// </summary>
    public required Include_ArPayment Include_ArPayment { protected get; init; }

    /// <summary>
    /// Gates the per-invoice allocation loop independently of the payment packet.
    /// </summary>
    public required Include_ArPaymentAllocation
        Include_ArPaymentAllocation { protected get; init; }

    public required PaymentApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PaymentJson Input, QueryExtractorInputContext InputContext)
    {
        //---------------------------------------------------------------------
        var id = Input.Id ?? LEGTEXT.Null;

        //-------
        // Payments
        if (Include_ArPayment.IsEnabled())
        {
            // The source is matched upper-cased against the two known ids, so matching ignores
            // case. An unmatched value keeps its original casing rather than the upper-cased form.
            var source = (Input.Source).Coalesce().ToUpperInvariant() switch
            {
                MATTERDEPART.RefundingStarboardId => JAVELIN.RefundingCode,
                MATTEROPEN.DisbursingStarboardId => JAVELIN.DisbursingCode,
                _ => Input.Source ?? LEGTEXT.Null,
            };

            //---------------------------------------------------------------------
            var payment = new Frame<ArPaymentPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = source,
                    ReferenceCode = Input.Reference ?? LEGTEXT.Null,
                    Subject = Input.Note ?? LEGTEXT.Null,
                    Description = Input.Reason ?? LEGTEXT.Null,
                    Date = SbDate(Input.EffectiveDate),
                    Amount = SbMoney(Input.TotalAmount),
                    Created =
                    {
                        At = Input.Timestamp,
                        By = PolymorphicIds.FromUser(Input.UserId ?? LEGTEXT.Null),
                    },
                    Updated = { At = Input.LastUpdated },
                },
                Source =
                {
                    Content = Serialize(Input), View_Url = GetViewUrl(Input),
                },
            }.Create();

            //---------------------------------------------------------------------
            yield return payment;
        }

        //-------
        // Allocations
        if (Include_ArPaymentAllocation.IsEnabled())
        {
            // A missing invoice list yields no allocations, and an empty one does the same. Each
            // entry becomes one allocation, so a payment split across three invoices gives three.
            foreach (var item in Input.Invoices.EmptyIfNull())
            {
                //---------------------------------------------------------------------
                var invoice = item.InvoiceId ?? LEGTEXT.Null;
                // The allocation id combines the payment id and the invoice id, so two entries
                // with the same invoice on one payment get the same id.
                var amount = SbMoney(item.Amount);

                //-------
                var allocation = new Frame<ArPaymentAllocationPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, invoice),
                        Amount = amount,
                        ArInvoice = { Id = invoice },
                        ArInvoicePayment = { Id = id },
                    },
                }.CreateIfValid();

                //---------------------------------------------------------------------
                yield return allocation;
            }
        }
    }

    /// <summary>
    /// The cache itself is returned as the item stream, and the cancellation token is not passed to
    /// it.
    /// </summary>
    protected override IAsyncEnumerable<PaymentJson> GetItemsAsync(
        CancellationToken Token) => Cache;
}
