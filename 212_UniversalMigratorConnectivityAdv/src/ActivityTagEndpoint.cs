/*
 * Endpoint for ActivityTagJson records, passing EndpointTables.ActivityTag to EndpointBase as its
 * table.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ActivityTagEndpoint : EndpointBase<ActivityTagJson, ApiClient>
{
    public ActivityTagEndpoint() : base(EndpointTables.ActivityTag)
    {
    }
}
