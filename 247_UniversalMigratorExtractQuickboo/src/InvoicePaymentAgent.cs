/*
 * Turns each QuickBooks payment into an AR payment packet and AR payment allocation packets, each
 * kind emitted only when its include flag is enabled. The payment packet carries the payment
 * method name, which is looked up in the PaymentMethods cache. Allocations come from the payment's
 * line items that link to an invoice. Each allocation ties that invoice to the payment through the
 * payment id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal class InvoicePaymentAgent : Agent<PaymentJson, Include_Any>
{
    public required Include_ArPayment        Include_ArPayment        { protected get; init; }
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }

    public required PaymentMethodApiCache PaymentMethods { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PaymentJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Computed once because every allocation below reuses it, both in its composite Id and as
        // the ArInvoicePayment reference.
        var paymentId = Input.Id ?? "";

        // 1. ArPayment main packet
        if (Include_ArPayment.IsEnabled())
        {
            // When the payment has no method reference or the cache lookup yields nothing, Kind
            // falls back to an empty string.
            var paymentMethod = PaymentMethods.ById.TryGetValue(Input.PaymentMethodId?.Id, null)?.Name ?? "";
            yield return new Frame<ArPaymentPacket>
            {
                Original =
                {
                    Id            = Frame.AggregateId(Input.Id ?? ""),
                    Kind          = paymentMethod,
                    ReferenceCode = Input.ReferenceCode ?? "",
                    Description   = Input.Note ?? "",
                    Date          = Input.Date.WithTimeZone(Target_TimeZone.Value),
                    Amount        = Input.Amount_Total,
                },
                Source =
                {
                    Content  = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();
        }

        // 2. One ArPaymentAllocation per line item that is an invoice link
        if (Include_ArPaymentAllocation.IsEnabled())
        {
            foreach (var item in Input.LineItems.EmptyIfNull())
            {
                // Only the first linked transaction whose reference type is InvoiceJson is taken,
                // so a line linking several invoices yields one allocation.
                var invoiceLink = item.LinkedTransactions
                    .EmptyIfNull()
                    .Where(x => x.GetReferenceType() == typeof(InvoiceJson))
                    .FirstOrDefault();
                    
                // Lines with no links, or with links only to non-invoice transactions, produce no
                // allocation.
                if (invoiceLink is null)
                    continue;

                // The Id combines the payment id and the invoice id, so the same invoice on two
                // payments gets distinct allocation ids.
                yield return new Frame<ArPaymentAllocationPacket>
                {
                    Original =
                    {
                        Id      = Frame.AggregateId(paymentId, invoiceLink.Id),
                        Amount  = item.Amount,
                        ArInvoice = 
                        {
                            Id = invoiceLink.Id ?? "",
                        },
                        ArInvoicePayment =
                        {
                            Id = paymentId,
                        },
                    },
                }.CreateIfValid();
            }
        }
    }
}
