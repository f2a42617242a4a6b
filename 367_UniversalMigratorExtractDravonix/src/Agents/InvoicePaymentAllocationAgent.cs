/*
 * Emits one AR payment allocation packet per cached allocation, tying its amount to both an
 * invoice and a payment.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class InvoicePaymentAllocationAgent : Agent<InvoicePaymentAllocation,
    Include_ArPaymentAllocation>
{
    /// <summary>
    /// Required at construction; GetItemsAsync hands it back directly as the sequence of items to
    /// convert.
    /// </summary>
    public required InvoicePaymentAllocationCache Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoicePaymentAllocation Input,
                                                                       QueryExtractorInputContext InputContext)
    {
        yield return new Frame<ArPaymentAllocationPacket>
        {
            Original =
            {
                Id = $"{Input.Id}",
                Amount = Input.Total,
                ArInvoice =
                {
                    Id = $"{Input.InvoiceId}"
                },
                ArInvoicePayment =
                {
                    Id = GetArInvoicePaymentId(Input.ClientId,
                                               Input.MatterId,
                                               Input.AllocationGroupId)
                }
            }
        }.Create();
    }

    /// <summary>
    /// Overrides the item source so that allocations are read from the injected cache instead of
    /// the base class's own source.
    /// </summary>
    protected override IAsyncEnumerable<InvoicePaymentAllocation> GetItemsAsync(CancellationToken Token) => Cache;
}
