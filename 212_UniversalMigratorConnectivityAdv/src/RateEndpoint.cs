/*
 * Endpoint for RateJson records, giving EndpointBase the literal advpm__Rate__c table name.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class RateEndpoint : EndpointBase<RateJson, ApiClient>
{
    public RateEndpoint() : base("advpm__Rate__c")
    {
    }
}
