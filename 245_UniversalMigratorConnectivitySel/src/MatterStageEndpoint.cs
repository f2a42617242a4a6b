/*
 * An endpoint for MatterStageJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Matter_Stage__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MatterStageEndpoint
    : EndpointBase<MatterStageJson, ApiClient>
{
    public MatterStageEndpoint()
        : base("seltalio_pm__Matter_Stage__c")
    {

    }
}
