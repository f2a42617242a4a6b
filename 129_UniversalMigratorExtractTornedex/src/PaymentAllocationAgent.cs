/*
 * Converts one payment allocation into an AR payment-allocation frame linking an invoice to a
 * payment with an amount. It is yielded only while that include switch is enabled, and
 * CreateIfValid produces the frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

using UniversalMigrator.Extract.DynamicsBase;

using UniversalMigrator.Storage;

using System.Threading.Tasks;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class PaymentAllocationAgent : QueryAgent<PaymentAllocationJson, Include_Any>
{
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(PaymentAllocationJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Missing ids become UnknownId here and for the invoice and payment links below. A null
        // amount becomes 0.
        string Id = Input.Id ?? UnknownId;
        if (this.Include_ArPaymentAllocation.IsEnabled())
            yield return new Frame<ArPaymentAllocationPacket>
            {
                Original =
                {
                    Id = Id,
                    Amount = Input.Amount ?? 0,
                    ArInvoice = { Id = Input.ArInvoice_Id ?? UnknownId },
                    ArInvoicePayment = { Id = Input.Payment_Id ?? UnknownId }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = this.GetViewUrl(Input)
                }
            }.WithMeta(Input).CreateIfValid();

        // This supplies the await for the async iterator; it finishes immediately.
        await Task.CompletedTask;
    }
}
