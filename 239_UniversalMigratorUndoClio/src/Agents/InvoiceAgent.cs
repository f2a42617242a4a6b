/*
 * Reverses a migrated invoice, whose recorded result can point either at a Clio activity or at a
 * bill, by deleting whichever one it holds.
 */
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class InvoiceAgent : Agent<ArInvoicePacket, InvoiceResult, Include_ArInvoice>
{
    protected override async Task DeleteItemAsync(Frame<ArInvoicePacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, InvoiceResult Id)
    {
        // ActivityId wins when both are set, so the bill is then left alone; a result with neither
        // throws InvalidOperationException.
        if (Id.ActivityId is { } activityId)
            (await ApiClient.Activities.WithoutCaching.DeleteItem.WithId(activityId).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
        else if (Id.BillId is { } billId)
            (await ApiClient.Bills.WithoutCaching.DeleteItem.WithId(billId).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
        else 
            throw new InvalidOperationException();
    }
}
