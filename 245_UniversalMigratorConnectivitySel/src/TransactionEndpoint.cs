/*
 * An endpoint for TransactionJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Transaction__c and nothing more.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class TransactionEndpoint
    : EndpointBase<TransactionJson, ApiClient>
{
    public TransactionEndpoint()
        : base("seltalio_pm__Transaction__c")
    {

    }
}
