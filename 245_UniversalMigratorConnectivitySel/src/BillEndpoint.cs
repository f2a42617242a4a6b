/*
 * An endpoint for BillJson on ApiClient. It gives EndpointBase the name seltalio_pm__Bill__c.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class BillEndpoint
    : EndpointBase<BillJson, ApiClient>
{
    public BillEndpoint()
        : base("seltalio_pm__Bill__c")
    {

    }
}
