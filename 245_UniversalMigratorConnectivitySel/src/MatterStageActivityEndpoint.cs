/*
 * An endpoint for MatterStageActivityJson on ApiClient. Its only setup is passing the name
 * seltalio_pm__Matter_Stage_Activity__c to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MatterStageActivityEndpoint
    : EndpointBase<MatterStageActivityJson, ApiClient>
{
    public MatterStageActivityEndpoint()
        : base("seltalio_pm__Matter_Stage_Activity__c")
    {

    }
}
