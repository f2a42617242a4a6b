/*
 * An endpoint for IntakeJson on ApiClient. Its only setup is the name seltalio_pm__Intake__c given
 * to EndpointBase.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class IntakeEndpoint
    : EndpointBase<IntakeJson, ApiClient>
{
    public IntakeEndpoint()
        : base("seltalio_pm__Intake__c")
    {

    }
}
