/*
 * An endpoint for PartyJunctionJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Party_Junction__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class PartyJunctionEndpoint
    : EndpointBase<PartyJunctionJson, ApiClient>
{
    public PartyJunctionEndpoint()
        : base("seltalio_pm__Party_Junction__c")
    {

    }
}
