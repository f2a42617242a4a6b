/*
 * The EventAttendeeJson endpoint on ApiClient, built wholly by EventAttendeeEndpointBase's
 * parameterless constructor, with no name passed here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class EventAttendeeEndpoint
    : EventAttendeeEndpointBase<EventAttendeeJson, ApiClient>
{
    public EventAttendeeEndpoint()
    {

    }
}
