/*
 * An endpoint for RoleJson on ApiClient. It gives EndpointBase the name seltalio_pm__Role__c and
 * does nothing else.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class RoleEndpoint
    : EndpointBase<RoleJson, ApiClient>
{
    public RoleEndpoint()
        : base("seltalio_pm__Role__c")
    {

    }
}
