/*
 * The ContentVersionJson endpoint on ApiClient, built entirely by ContentVersionEndpointBase's
 * parameterless constructor, with no name passed here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentVersionEndpoint
    : ContentVersionEndpointBase<ContentVersionJson, ApiClient>
{
    public ContentVersionEndpoint()
    {

    }
}
