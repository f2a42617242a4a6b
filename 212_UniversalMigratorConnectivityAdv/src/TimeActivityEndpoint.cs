/*
 * Endpoint for TimeActivityJson records, passing EndpointTables.TimeActivity to EndpointBase as
 * the table it works against.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class TimeActivityEndpoint : EndpointBase<TimeActivityJson, ApiClient>
{
    public TimeActivityEndpoint() : base(EndpointTables.TimeActivity)
    {
    }
}
