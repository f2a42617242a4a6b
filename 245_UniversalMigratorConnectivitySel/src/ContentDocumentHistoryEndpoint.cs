/*
 * The ContentDocumentHistoryJson endpoint on ApiClient. It supplies no name and relies on
 * ContentDocumentHistoryEndpointBase's parameterless constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentDocumentHistoryEndpoint
    : ContentDocumentHistoryEndpointBase<ContentDocumentHistoryJson, ApiClient>
{
    public ContentDocumentHistoryEndpoint()
    {

    }
}
