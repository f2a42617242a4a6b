/*
 * Exposes CalendarEntryJson records, keyed by string, at the calendarEntries path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class CalendarEntryEndpoint
: Endpoint<string, CalendarEntryJson>
{
protected override IEnumerable<string> EndpointFragment() => ["calendarEntries"];
}
