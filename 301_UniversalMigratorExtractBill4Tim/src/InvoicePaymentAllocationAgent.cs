/*
 * Turns invoice payment allocation records from Cache into AR payment allocation frames. Each
 * record gives one frame when the ArPaymentAllocation include is enabled and none otherwise. Each
 * frame links an invoice and a payment by string ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

class InvoicePaymentAllocationAgent : Agent<InvoicePaymentAllocationJson, Include_Any>
{
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
  
    public required InvoicePaymentAllocationApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoicePaymentAllocationJson Input, QueryExtractorInputContext InputContext)
    {
        string SourceId = $"{Input.Id}";

        // ArInvoicePayment.Id uses the same interpolation as SourceId in InvoicePaymentAgent, so
        // equal numeric ids give equal strings. Created gets only At here; no creator is set,
        // unlike payments.
        if (Include_ArPaymentAllocation.IsEnabled())
            yield return
            new Frame<ArPaymentAllocationPacket>()
            {
                Original =
                {
                    Id = SourceId,
                    Amount = Input.AmountApplied,
                    ArInvoice = { Id = $"{Input.InvoiceId}" },
                    ArInvoicePayment = { Id = $"{Input.PaymentId}" },
                    Created =
                    {
                        At = Input.DateCreated,
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            }.Create();
    }

    /// <summary>
    /// The cache is returned as is, and the token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<InvoicePaymentAllocationJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
