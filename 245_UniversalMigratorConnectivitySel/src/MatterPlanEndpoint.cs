/*
 * An endpoint for MatterPlanJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Matter_Plan__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MatterPlanEndpoint
    : EndpointBase<MatterPlanJson, ApiClient>
{
    public MatterPlanEndpoint()
        : base("seltalio_pm__Matter_Plan__c")
    {

    }
}
