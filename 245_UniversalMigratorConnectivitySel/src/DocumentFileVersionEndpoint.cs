using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DocumentFileVersionEndpoint
    : EndpointBase<DocumentFileVersionJson, ApiClient>
{
    /// <summary>
    /// Uses the seltalio_docs namespace, not the seltalio_pm one used by most endpoints.
    /// </summary>
    public DocumentFileVersionEndpoint()
        : base("seltalio_docs__File_Version__c")
    {

    }
}
