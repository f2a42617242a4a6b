/*
 * An endpoint for FirmCaseTypeJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Firm_Case_Type__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class FirmCaseTypeEndpoint
    : EndpointBase<FirmCaseTypeJson, ApiClient>
{
    public FirmCaseTypeEndpoint()
        : base("seltalio_pm__Firm_Case_Type__c")
    {

    }
}
