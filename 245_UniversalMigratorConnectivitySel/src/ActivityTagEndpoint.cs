/*
 * An endpoint for ActivityTagJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Activity_Tag__c and nothing else.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ActivityTagEndpoint
    : EndpointBase<ActivityTagJson, ApiClient>
{
    public ActivityTagEndpoint()
        : base("seltalio_pm__Activity_Tag__c")
    {

    }
}
