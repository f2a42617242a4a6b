/*
 * The EventJson endpoint on ApiClient, configured only by EventEndpointBase's parameterless
 * constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class EventEndpoint
    : EventEndpointBase<EventJson, ApiClient>
{
    public EventEndpoint()
    {

    }
}
