/*
 * Maps each legacy invoice-payment transaction to one AR payment packet, copying the check number,
 * payer, notes, date and amount.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class InvoicePaymentAgent : Agent<ArTransaction_InvoicePayment, Include_ArPayment>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ArTransaction_InvoicePayment Input,
                                                                       QueryExtractorInputContext InputContext)
    {
        yield return new Frame<ArPaymentPacket>
        {
            Original =
            {
                Id = GetArInvoicePaymentId(Input.ClientId,
                                           Input.MatterId,
                                           Input.AllocationGroupId),
                ReferenceCode = Input.CheckNumber,
                Subject = Input.ReceivedFrom,
                Description = Input.Notes,
                Date = Input.Date,
                Amount = Input.Amount
            }
        }.Create();
    }
}
