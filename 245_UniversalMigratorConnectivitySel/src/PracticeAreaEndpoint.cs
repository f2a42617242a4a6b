/*
 * An endpoint for PracticeAreaJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Practice_Area__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class PracticeAreaEndpoint
    : EndpointBase<PracticeAreaJson, ApiClient>
{
    public PracticeAreaEndpoint()
        : base("seltalio_pm__Practice_Area__c")
    {

    }
}
