using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DocumentFileEndpoint
    : EndpointBase<DocumentFileJson, ApiClient>
{
    /// <summary>
    /// Uses the seltalio_docs namespace, not seltalio_pm like most endpoints here.
    /// </summary>
    public DocumentFileEndpoint()
        : base("seltalio_docs__File__c")
    {

    }
}
