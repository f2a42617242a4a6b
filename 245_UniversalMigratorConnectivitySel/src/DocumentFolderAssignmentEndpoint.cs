using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DocumentFolderAssignmentEndpoint
    : EndpointBase<DocumentFolderAssignmentJson, ApiClient>
{
    /// <summary>
    /// Uses the seltalio_docs namespace. The name must match the org's API name exactly.
    /// </summary>
    public DocumentFolderAssignmentEndpoint()
        : base("seltalio_docs__Document_Folder_Assignment__c")
    {

    }
}
