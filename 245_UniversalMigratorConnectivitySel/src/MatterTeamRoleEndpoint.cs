/*
 * An endpoint for MatterTeamRoleJson on ApiClient. Its only configuration is passing
 * seltalio_pm__Matter_Team_Role__c to EndpointBase as its name.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MatterTeamRoleEndpoint
    : EndpointBase<MatterTeamRoleJson, ApiClient>
{
    public MatterTeamRoleEndpoint()
        : base("seltalio_pm__Matter_Team_Role__c")
    {

    }
}
