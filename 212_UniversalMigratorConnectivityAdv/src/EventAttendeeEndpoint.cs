/*
 * Event attendee endpoint typed to EventAttendeeJson and ApiClient; its base supplies everything.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class EventAttendeeEndpoint : EventAttendeeEndpointBase<EventAttendeeJson, ApiClient>
{
}
