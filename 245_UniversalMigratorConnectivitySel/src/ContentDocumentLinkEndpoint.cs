/*
 * The ContentDocumentLinkJson endpoint on ApiClient. It supplies no name and leaves construction
 * to ContentDocumentLinkEndpointBase's parameterless constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentDocumentLinkEndpoint
    : ContentDocumentLinkEndpointBase<ContentDocumentLinkJson, ApiClient>
{
    public ContentDocumentLinkEndpoint()
    {

    }
}
