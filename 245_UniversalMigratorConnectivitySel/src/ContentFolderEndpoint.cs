/*
 * The ContentFolderJson endpoint on ApiClient, built only by ContentFolderEndpointBase's
 * parameterless constructor, with no name given here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentFolderEndpoint
    : ContentFolderEndpointBase<ContentFolderJson, ApiClient>
{
    public ContentFolderEndpoint()
    {

    }
}
