/*
 * Converts each payment into accounts-receivable packets: one payment packet and one allocation
 * packet per payment application. Each output kind is turned on by its own include flag, so
 * either, both or neither may be produced for a payment. Both kinds share the void or active
 * status derived from the payment, and allocations refer to the payment by the same Id string.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class PaymentAgent : Agent<PaymentJson, Include_Any>
{
    public required Include_ArPayment Include_ArPayment { protected get; init; }

    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }

    public required PaymentApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PaymentJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string
            sId = $"{Input.Id}";
        PacketStatus
            Status = Input.IsVoid ? PacketStatus.Void : PacketStatus.Active;

        // With the flag off no payment packet is emitted, but allocations can still be produced
        // below and still carry this payment's Id.
        if (Include_ArPayment.IsEnabled())
        {
            Frame<ArPaymentPacket>
                @in = new()
                {
                    Original =
                    {
                        Status = Status,
                        Id = sId,
                        Subject = Input.Source ?? R.Untitled,
                        Date = Input.Date,
                        Amount = Input.Total,
                        Created = { At = Input.CreatedDate, },
                        Updated = { At = Input.LastUpdatedDate, },
                    },
                };
            @in.Source.Content = Serialize(Input);
            @in.Source.View_Url = GetViewUrl(Input);
            Frame<ArPaymentPacket>
                @out = @in.Create();

            yield return @out;
        }

        if (Include_ArPaymentAllocation.IsEnabled())
        {
            // A payment with no application list produces no allocation packets rather than
            // failing.
            foreach (PaymentApplicationJson pa in Input.PaymentApplications.EmptyIfNull())
            {
                Frame<ArPaymentAllocationPacket>
                    @in = new()
                    {
                        Original =
                        {
                            Status = Status,
                            Id = $"{pa.Id}",
                            ArInvoice = { Id = $"{pa.InvoiceId}", },
                            ArInvoicePayment = { Id = sId, },
                        },
                    };
                Frame<ArPaymentAllocationPacket>
                    @out = @in.Create();

                yield return @out;
            }
        }
    }

    /// <summary>
    /// The payment query object itself serves as the asynchronous item source; nothing is filtered
    /// or reordered here.
    /// </summary>
    protected override IAsyncEnumerable<PaymentJson> GetItemsAsync(CancellationToken Token) => Cache;
}
