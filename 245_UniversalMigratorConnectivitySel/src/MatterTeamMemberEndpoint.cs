/*
 * An endpoint for MatterTeamMemberJson on ApiClient. Its only configuration is passing
 * seltalio_pm__Matter_Team_Member__c to EndpointBase as its name.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MatterTeamMemberEndpoint
    : EndpointBase<MatterTeamMemberJson, ApiClient>
{
    public MatterTeamMemberEndpoint()
        : base("seltalio_pm__Matter_Team_Member__c")
    {

    }
}
