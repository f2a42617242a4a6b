/*
 * Converts each ApPaymentJson from the injected ApPaymentApiQuery into packets. Each payment
 * yields one ApPaymentPacket, and each entry in its Payments list yields one
 * ApPaymentAllocationPacket. Each kind is gated by its own include flag, so either can be switched
 * off on its own. Allocations point back to their payment through the same payment id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ApPaymentAgent : Agent<ApPaymentJson, Include_Any>
{
    public required Include_ApPayment Include_ApPayment { protected get; init; }
    public required Include_ApPaymentAllocation Include_ApPaymentAllocation { protected get; init; }
    public required ApPaymentApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync 
        (ApPaymentJson Input, QueryExtractorInputContext InputContext)
    {
        // Use payment_id as internal identifier
        var internalId = Input.PaymentId ?? Frame.Trap();

        if (FlagOptions.IsEnabled(Include_ApPayment))
        {
            // The payment amount is the sum of its allocation amounts, so allocations of 40 and 60
            // give 100.
            var totalAmount = Input.Payments.EmptyIfNull()
                .Select(x => x.Amount)
                .Sum();

            // Methods are matched case-insensitively, so "credit_card" maps to CreditCard.
            // Unrecognised methods pass through as their original text, while WIRE_TRANSFER and a
            // null method both reach Frame.Trap().
            var kind = Input.PaymentMethod?.ToUpperInvariant() switch
            {
                "CREDIT_CARD" => PaymentMethods.CreditCard,
                "DIRECT_DEPOSIT" => PaymentMethods.DirectDeposit,
                "WIRE_TRANSFER" => Frame.Trap(),
                _ => Input.PaymentMethod ?? Frame.Trap()
            };

            var apPayment = new Frame<ApPaymentPacket>()
            {
                Original =
                {
                    Status = PacketStatus.Active,
                    Id = internalId,
                    Kind = kind,
                    ReferenceCode = Input.Reference ?? Frame.Trap(),
                    
                    Subject = Input.Description.Coalesce(),
                    Description = Input.Note.Coalesce(),
                    
                    Date = Input.PaymentDate,
                    Amount = totalAmount
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return apPayment.Create();
        }

        if (FlagOptions.IsEnabled(Include_ApPaymentAllocation))
        {
            // Each allocation's id combines the payment id and the invoice id. It refers to both
            // the invoice and the parent payment, linking it to the payment packet above when both
            // flags are on.
            foreach (var payment in Input.Payments.EmptyIfNull())
            {
                var apPaymentAllocation = new Frame<ApPaymentAllocationPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(internalId, payment.InvoiceId),
                        Amount = payment.Amount,
                        ApInvoice = { Id = payment.InvoiceId ?? Frame.Trap() },
                        ApInvoicePayment = { Id = internalId }
                    },
                    Source =
                    {
                        Content = Serialize(payment)
                    }
                };

                yield return apPaymentAllocation.Create();
            }
        }
    }

    /// <summary>
    /// The injected query itself serves as the item stream.
    /// </summary>
    protected override IAsyncEnumerable<ApPaymentJson> GetItemsAsync(CancellationToken Token) => Cache;
}
