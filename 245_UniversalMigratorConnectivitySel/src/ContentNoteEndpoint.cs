/*
 * The ContentNoteJson endpoint on ApiClient, configured solely by ContentNoteEndpointBase's
 * parameterless constructor, with no name given here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ContentNoteEndpoint
    : ContentNoteEndpointBase<ContentNoteJson, ApiClient>
{
    public ContentNoteEndpoint()
    {

    }
}
