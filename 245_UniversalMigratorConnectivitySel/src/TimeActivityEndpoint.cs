/*
 * An endpoint for TimeActivityJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Time_Activity__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class TimeActivityEndpoint
    : EndpointBase<TimeActivityJson, ApiClient>
{
    public TimeActivityEndpoint()
        : base("seltalio_pm__Time_Activity__c")
    {

    }
}
