/*
 * The ContentWorkspaceJson endpoint on ApiClient, built entirely by ContentWorkspaceEndpointBase's
 * parameterless constructor, with no name passed here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentWorkspaceEndpoint
    : ContentWorkspaceEndpointBase<ContentWorkspaceJson, ApiClient>
{
    public ContentWorkspaceEndpoint()
    {

    }
}
