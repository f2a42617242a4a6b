using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// Event types, addressed under the "eventTypes" path.
/// </summary>
public class EventTypeEndpoint
: Endpoint<string, EventTypeJson>
{
protected override IEnumerable<string> EndpointFragment() => ["eventTypes"];
}
