/*
 * An endpoint for DamageJson on ApiClient. Its only setup is the name seltalio_pm__Damage__c given
 * to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DamageEndpoint
    : EndpointBase<DamageJson, ApiClient>
{
    public DamageEndpoint()
        : base("seltalio_pm__Damage__c")
    {

    }
}
