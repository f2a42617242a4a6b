/*
 * An endpoint for MarketingSourceJson on ApiClient. Its only configuration is passing
 * seltalio_pm__Marketing_Source__c to EndpointBase as its name.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class MarketingSourceEndpoint
    : EndpointBase<MarketingSourceJson, ApiClient>
{
    public MarketingSourceEndpoint()
        : base("seltalio_pm__Marketing_Source__c")
    {

    }
}
