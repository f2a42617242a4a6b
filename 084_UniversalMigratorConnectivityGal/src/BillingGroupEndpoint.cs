/*
 * Lists billing groups by handing their collection path to the base endpoint's modified-date
 * paging.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public class BillingGroupEndpoint
        : Endpoint<BillingGroupJson>
{
    protected override  IAsyncEnumerable<BillingGroupJson>  ListInternalAsync(CancellationToken Token)
        =>  ListAsync<BillingGroupJson>("/dynamic/API/V1/billinggroups", Token);

}
