/*
 * Turns each cached invoice payment into a payment packet and an allocation packet, each gated by
 * its own include switch. Both packets use the payment id as their key. Their amount is the time
 * amount plus the expense amount, the same sum the invoice agent subtracts from the total.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class InvoicePaymentAgent : Agent<InvoicePayment, Include_Any>


{
	
	
    public required Include_ArPayment Include_ArPayment { protected get; init; }
    public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
    public required InvoicePaymentCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoicePayment Input, QueryExtractorInputContext InputContext)
	{
        var key = $"{Input.Id}";
        if (Include_ArPayment.IsEnabled())
        {
            var output = new Frame<ArPaymentPacket>
            {
                Original =
                {
                    Id = key,
                    Date = Input.Created_At_Utc,
                    Amount = Input.Amount_Time + Input.Amount_Expenses
                }
            }.WithMeta(TargetTimeZone, Input).Create();
            yield return output;
        }
        if (Include_ArPaymentAllocation.IsEnabled())
        {
            var output = new Frame<ArPaymentAllocationPacket>
            {
                Original =
                {
                    Id = key,
                    Amount = Input.Amount_Time + Input.Amount_Expenses,
                    ArInvoice = { Id = $"{Input.InvoiceId}" },
                    ArInvoicePayment = { Id = key }
                }
            }.WithMeta(TargetTimeZone, Input).Create();
            yield return output;
        }
    }

    protected override IAsyncEnumerable<InvoicePayment> GetItemsAsync(CancellationToken Token) => Cache;
}
