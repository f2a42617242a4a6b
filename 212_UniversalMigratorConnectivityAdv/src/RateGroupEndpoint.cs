/*
 * Endpoint for RateGroupJson records, giving EndpointBase the literal advpm__Rate_Group__c table
 * name.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class RateGroupEndpoint : EndpointBase<RateGroupJson, ApiClient>
{
    public RateGroupEndpoint() : base("advpm__Rate_Group__c")
    {
    }
}
