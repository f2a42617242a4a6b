/*
 * An endpoint for MatterJson on ApiClient. It gives EndpointBase the name seltalio_pm__Matter__c
 * and does nothing else.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MatterEndpoint
    : EndpointBase<MatterJson, ApiClient>
{
    public MatterEndpoint()
        : base("seltalio_pm__Matter__c")
    {

    }
}
