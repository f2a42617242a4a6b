/*
 * Endpoint for TimeKeeperJson records, giving EndpointBase the literal advpm__Timekeeper__c table
 * name.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class TimeKeeperEndpoint : EndpointBase<TimeKeeperJson, ApiClient>
{
    public TimeKeeperEndpoint() : base("advpm__Timekeeper__c")
    {
    }
}
