using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// Event attendees, addressed under the "eventAttendees" path.
/// </summary>
public class EventAttendeeEndpoint
: Endpoint<string, EventAttendeeJson>
{
protected override IEnumerable<string> EndpointFragment() => ["eventAttendees"];
}
