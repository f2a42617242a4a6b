/*
 * The ContentDocumentJson endpoint on ApiClient. ContentDocumentEndpointBase's parameterless
 * constructor does all of its setup.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentDocumentEndpoint
    : ContentDocumentEndpointBase<ContentDocumentJson, ApiClient>
{
    public ContentDocumentEndpoint()
    {

    }
}
