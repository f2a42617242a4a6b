/*
 * The ContentVersionCommentJson endpoint on ApiClient. It passes no name and relies on
 * ContentVersionCommentEndpointBase's parameterless constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentVersionCommentEndpoint
    : ContentVersionCommentEndpointBase<ContentVersionCommentJson, ApiClient>
{
    public ContentVersionCommentEndpoint()
    {

    }
}
