/*
 * An endpoint for CaseTypeJson on ApiClient. Its only configuration is the name
 * seltalio_pm__Case_Type__c passed to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class CaseTypeEndpoint
    : EndpointBase<CaseTypeJson, ApiClient>
{
    public CaseTypeEndpoint()
        : base("seltalio_pm__Case_Type__c")
    {

    }
}
