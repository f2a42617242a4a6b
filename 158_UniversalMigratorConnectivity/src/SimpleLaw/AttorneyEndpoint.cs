/*
 * Exposes AttorneyJson records, keyed by string, at the attorneys path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class AttorneyEndpoint
: Endpoint<string, AttorneyJson>
{
protected override IEnumerable<string> EndpointFragment() => ["attorneys"];
}
