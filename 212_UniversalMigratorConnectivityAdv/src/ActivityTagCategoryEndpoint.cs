/*
 * Endpoint for ActivityTagCategoryJson records on ApiClient, whose table comes from
 * EndpointTables.ActivityTagCategory handed to the base constructor.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ActivityTagCategoryEndpoint : EndpointBase<ActivityTagCategoryJson, ApiClient>
{
    public ActivityTagCategoryEndpoint() : base(EndpointTables.ActivityTagCategory)
    {
    }
}
