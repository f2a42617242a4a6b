/*
 * Event endpoint typed to EventJson and ApiClient; EventEndpointBase supplies all of its
 * behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class EventEndpoint : EventEndpointBase<EventJson, ApiClient>
{
}
