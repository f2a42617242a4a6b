/*
 * Exposes ActivityTypeJson records, keyed by string, at the activityTypes path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ActivityTypeEndpoint
: Endpoint<string, ActivityTypeJson>
{
protected override IEnumerable<string> EndpointFragment() => ["activityTypes"];
}
